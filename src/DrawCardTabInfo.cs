/*
 * Holds the up to two draw lists (a regular one and a ticket one) that make up one gacha tab, plus
 * the store product when the regular list is paid in real money. AddDrawList sorts each incoming
 * list by its price type and fills the fields that every getter reads. Most getters prefer the
 * ticket list and fall back to the regular list, while price, count and price-type getters read
 * only the regular list. Pick-up results are built into one shared list that each pick-up call
 * clears before use.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Card2pb;

//--ガチャ種別.
public class DrawCardTabInfo
{
    /// <summary>
    /// Draw count for a single pull.
    /// </summary>
    public const int DRAW_COUNT_ONE = 1;
    /// <summary>
    /// Draw count for a multi pull; also the fallback ticket cost for a multi pull when no ticket
    /// list is set.
    /// </summary>
    public const int DRAW_COUNT_ANY = 10;

    /// <summary>
    /// 通常のガチャ1回、コーヒーブレイクのガチャ1回.
    /// </summary>
    public DrawList baseList;
    /// <summary>
    /// チケットで出現するガチャ情報（バレンタイン等に出現）
    /// </summary>
    public DrawList ticketList;

    /// <summary>
    /// 　実質マネー商品のもの.
    /// 　プロダクト内にiOSの情報が入っている.
    /// </summary>
    private Card2pb.UserProduct realMoneyProduct;

    /// <summary>
    /// Shared buffer returned by GetPickUpIdList, so callers get the same instance each time and
    /// its contents are replaced on the next pick-up call.
    /// </summary>
    private List<long> pickUpIdList = new List<long>();

    /// <summary>
    /// Initializes a new instance of the <see cref="DrawCardTabInfo"/> class.
    /// </summary>
    public DrawCardTabInfo()
    {

    }

    /// <summary>
    /// Adds the draw list.
    /// </summary>
    /// <param name="list">List.</param>
    public void AddDrawList(DrawList list)
    {
        // A later list of the same kind overwrites the earlier one, so the last list added of each
        // kind wins.
        if (list.price_type == (int)PriceType.Ticket)
        {
            ticketList = list;
        }
        else if (list.price_type == (int)PriceType.RealMoney)
        {
            // A real-money list is kept only when the user's product table has its item id, so
            // realMoneyProduct and baseList are set together.
            if (GameRuntimeData.GameUserInfo.userProduct.ContainsKey(list.price_item_id))
            {
                // 対象のプロダクトを保存
                realMoneyProduct = GameRuntimeData.GameUserInfo.userProduct[list.price_item_id];

                // 表示するバーを使う
                baseList = list;
            }
            else
            {
                // On a missing product nothing is stored, and the tab keeps whatever lists it
                // already had.
                Logger.Out("Error Draw List ! price_type:" + list.price_type + " price_item_id:" + list.price_item_id, LogLevel.ERROR, null);
            }
        }
        else
        {
            // Every other price type, including Gold and both gem kinds, becomes the regular list.
            baseList = list;
        }
    }

    public UserProduct GetRealMoneyProduct()
    {
        return realMoneyProduct;
    }
    
    /// <summary>
    /// Gets the name of the draw card title.
    /// </summary>
    /// <returns>The draw card title.</returns>
    public string GetDrawCardTitle()
    {
        // A real-money product implies baseList was set, so its title wins even over a ticket
        // list.
        if (realMoneyProduct != null)
        {
            return baseList.title;
        }
        else if (ticketList != null)
        {
            return ticketList.title;
        }
        else if (baseList != null)
        {
            return baseList.title;
        }
        // Empty when no list has been added yet.
        return string.Empty;
    }

    public string GetIconName()
    {
        if (ticketList != null)
        {
            return ticketList.icon;
        }
        else if (baseList != null)
        {
            return baseList.icon;
        }
        return string.Empty;
    }

    public List<PickupObjects> GetPickUpObjects()
    {
        // Clears the shared id buffer even though this method returns the list's own pick-up
        // objects instead.
        pickUpIdList.Clear();
        DrawList targetDrawList = null;

        if (ticketList != null)
        {
            targetDrawList = ticketList;
        }
        else if (baseList != null)
        {
            targetDrawList = baseList;
        }

        if (targetDrawList != null)
        {
            return targetDrawList.pickup_objects;
        }
        // Null, not an empty list, when neither list is set.
        return null;
    }

    public List<PickupObjects> GetHittingObjects()
    {
        pickUpIdList.Clear();
        DrawList targetDrawList = null;

        if (ticketList != null)
        {
            targetDrawList = ticketList;
        }
        else if (baseList != null)
        {
            targetDrawList = baseList;
        }

        return null;
    }



    /// <summary>
    /// Gets the pick up identifier list.
    /// </summary>
    /// <returns>The pick up identifier list.</returns>
    public List<long> GetPickUpIdList()
    {
        // Clearing first means ids from an earlier call never leak into this result.
        pickUpIdList.Clear();
        DrawList targetDrawList = null;

        if (ticketList != null)
        {
            targetDrawList = ticketList;
        }
        else if (baseList != null)
        {
            targetDrawList = baseList;
        }

        if (targetDrawList != null)
        {
            // Computed from the same preferred list, because GetPickUpType also checks the ticket
            // list first.
            DrawCardTabBase.PickUpType t = GetPickUpType();

            foreach (PickupObjects pickupObj in targetDrawList.pickup_objects)
            {
                // In a Mix tab only card rewards are listed, so equipment and goods ids are
                // dropped; for other types every pick-up id is kept.
                if (t == DrawCardTabBase.PickUpType.Mix)
                {
                    if (pickupObj.type == (int)RewardType.Card)
                    {
                        pickUpIdList.Add(pickupObj.id);
                    }
                }
                else
                {
                    pickUpIdList.Add(pickupObj.id);
                }
            }
        }
        return pickUpIdList;
    }

    /// <summary>
    /// Gets the drop identifier.
    /// </summary>
    /// <returns>The drop identifier.</returns>
    public int GetDropId()
    {
        if (ticketList != null)
        {
            return ticketList.drop_id;
        }
        else if (baseList != null)
        {
            return baseList.drop_id;
        }

        // Zero when no list is set.
        return 0;
    }


    /// <summary>
    /// ピックアップタイプを取得する
    /// </summary>
    public DrawCardTabBase.PickUpType GetPickUpType()
    {
        if (ticketList != null)
        {
            return GetPickUpTypeInDrawList (ticketList);
        }
        else if (baseList != null)
        {
            return GetPickUpTypeInDrawList (baseList);
        }

        return DrawCardTabBase.PickUpType.Error;
    }

    /// <summary>
    /// Classifies the list by the first pick-up's reward type; a later different type forces Mix
    /// unless it is a card, equip or goods type, which is skipped. Examples: [Card, Equip] gives
    /// Hero; [Card, some other type] gives Mix; an empty list leaves type at -1 and gives Mix.
    /// </summary>
    private DrawCardTabBase.PickUpType GetPickUpTypeInDrawList(DrawList list)
    {
        int type = -1;

        foreach (PickupObjects pickupObj in list.pickup_objects)
        {
            if (type == -1)
            {
                type = pickupObj.type;
            }
            else if (type != pickupObj.type)
            {
                // The first-seen type stays fixed, so a skipped card, equip or goods entry never
                // changes the result.
                switch ((RewardType)pickupObj.type)
                {
                    case RewardType.Card:
                    case RewardType.Equip:
                    case RewardType.EquipGoods:
                        continue;
                }
                return DrawCardTabBase.PickUpType.Mix;
            }
        }

        // ヒーロー
        if (type == (int)RewardType.Card)
        {
            return DrawCardTabBase.PickUpType.Hero;
        }

        // 装備
        if (type == (int)RewardType.Equip)
        {
            return DrawCardTabBase.PickUpType.Equip;
        }

        // おもちゃ
        if (type == (int)RewardType.EquipGoods)
        {
            return DrawCardTabBase.PickUpType.Goods;
        }

        // ミックス
        return DrawCardTabBase.PickUpType.Mix;
    }

    /// <summary>
    /// シングルで回せるか.
    /// </summary>
    public bool IsEnabledOne()
    {
        if (ticketList != null)
        {
            return ticketList.visible_one;
        }
        else if (baseList != null)
        {
            return baseList.visible_one;
        }

        return false;
    }

    /// <summary>
    /// 複数で回せるか.
    /// </summary>
    public bool IsEnabledAny()
    {
        if (ticketList != null)
        {
            return ticketList.visible_ten;
        }
        if (baseList != null)
        {
            return baseList.visible_ten;
        }

        return false;
    }


    public bool CanUsedOne()
    {
        // True when the preferred ticket list prices a single pull at zero; otherwise the regular
        // list is checked the same way.
        if (ticketList != null && ticketList.sale_one == 0)
        {
            return true;
        }
        else if (baseList != null && baseList.sale_one == 0)
        {
            return true;
        }
        return false;
    }

    public bool CanUsedAny()
    {
        if (ticketList != null && ticketList.sale_ten == 0)
        {
            return true;
        }
        else if (baseList != null && baseList.sale_ten == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 単発がタダで回せるか
    /// </summary>
    public bool IsFreeOne()
    {
        if (ticketList != null && ticketList.sale_one == 0)
        {
            return true;
        }
        else if (baseList != null && baseList.sale_one == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 複数がタダで回せるか
    /// </summary>
    public bool IsFreeTen()
    {
        if (ticketList != null && ticketList.sale_ten == 0)
        {
            return true;
        }
        else if (baseList != null && baseList.sale_ten == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Price, count and price type read only the regular list, so a ticket-only tab reports 0 here.
    /// </summary>
    public int GetPriceOne()
    {
        if (baseList == null)
        {
            return 0;
        }

        return baseList.sale_one;
    }

    public int GetPriceAny()
    {
        if (baseList == null)
        {
            return 0;
        }

        return baseList.sale_ten;
    }

    public int GetCountAny()
    {
        if (baseList == null)
        {
            return 0;
        }

        // Returns the list's stepup_count, not the fixed DRAW_COUNT_ANY.
        return baseList.stepup_count;
    }

    public string GetRealMoneyPriceString()
    {
        if (realMoneyProduct == null)
        {
            return string.Empty;
        }

        // Store-supplied price label for the real-money product; empty when none is stored.
        return realMoneyProduct.cost_name;
    }

    public long GetPossessionMoneyCurrent()
    {
        // Uses the regular list's price type, so a ticket-only tab passes Error and gets 0.
        return GetPossessionMoneyByPriceType(this.GetPriceType());
    }

    public long GetPossessionMoneyByPriceType(PriceType type)
    {
        long num = 0;

        switch (type)
        {
            case PriceType.Gold:
                {
                    num = GameRuntimeData.userinfo.money;
                }
                break;
            case PriceType.DiamondFree:
                {
                    // Free gems are total gems minus charged gems, e.g. 120 total with 20 charged
                    // gives 100.
                    num = GameRuntimeData.userinfo.gem - GameRuntimeData.userinfo.charged_gem;
                }
                break;
            case PriceType.Ticket:
                {
                    // Returns -1 when no ticket list exists.
                    num = this.GetTicketCount();
                }
                break;
            case PriceType.DrawCardPoint:
                {
                    // Card points are not read here and always count as 0; RealMoney and Error
                    // also fall through to 0.
                    num = 0;
                }
                break;
            case PriceType.DiamondReal:
                {
                    num = GameRuntimeData.userinfo.charged_gem;
                }
                break;
            default:
                {
                    //--none.
                }
                break;
        }
    
        return num;
    }

    /// <summary>
    /// 単発が残りで回せるか
    /// </summary>
    public bool IsSoldOutOne()
    {
        // A remaining count of exactly zero means sold out; a list is sold out if either list
        // reaches zero.
        if (ticketList != null && ticketList.remain_count_one == 0)
        {
            return true;
        }
        else if (baseList != null && baseList.remain_count_one == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 複数が残りで回せるか
    /// </summary>
    public bool IsSoldOutAny()
    {
        if (ticketList != null && ticketList.remain_count_ten == 0)
        {
            return true;
        }
        else if (baseList != null && baseList.remain_count_ten == 0)
        {
            return true;
        }

        // Computed after the remain checks, since those return early.
        int ticketCount = GetTicketCount();

        // A ticket tab with no tickets left counts as sold out while a purchase of its real-money
        // product is still pending.
        if (ticketList != null && ticketCount <= 0 && realMoneyProduct != null && PendingOrders.HasOrderByProductId(realMoneyProduct.id) == true)
        {
            return true;
        }

        return false;
    }

    public bool IsPriceDiamondReal()
    {
        return GetPriceType() == PriceType.DiamondReal;
    }

    public bool IsPriceDiamondFree()
    {
        return GetPriceType() == PriceType.DiamondFree;
    }

    public bool IsPriceDiamond()
    {
        PriceType type = GetPriceType();
        switch (type)
        {
            case PriceType.DiamondFree:
            case PriceType.DiamondReal:
                return true;
        }

        return false;
    }

    public bool IsTicketOnly()
    {
        // True only when a ticket list exists and no regular list was added.
        return baseList == null && ticketList != null;
    }

    public int GetTicketItemId()
    {
        if (ticketList != null)
        {
            return ticketList.price_item_id;
        }
        // -1 when there is no ticket list.
        return -1;
    }

    public int GetTicketCount()
    {
        if (ticketList == null)
        {
            return -1;
        }

        // Looks up how many of the ticket's item the user holds.
        return GameRuntimeData.GetItemCount(ticketList.price_item_id);
    }

    public int GetTicketOnePrice()
    {
        if (ticketList == null)
        {
            // Without a ticket list, a single pull is assumed to cost one ticket.
            return 1;
        }

        return ticketList.sale_one;
    }

    public int GetTicketAnyPrice()
    {
        if (ticketList == null)
        {
            // Without a ticket list, a multi pull is assumed to cost one ticket per draw, i.e. 10.
            return DRAW_COUNT_ANY;
        }

        return ticketList.sale_ten;
    }

    /// <summary>
    /// バーで使っているガチャの消費タイプ
    /// </summary>
    public PriceType GetPriceType()
    {
        // Only the regular list is read; a missing one yields Error.
        if (baseList == null)
        {
            return PriceType.Error;
        }

        PriceType pr = PriceType.Gold;

        try
        {
            // Converts the raw price_type into the enum; any exception from the conversion yields
            // Error.
            pr = (PriceType)Enum.ToObject(typeof(PriceType), baseList.price_type);
        }
        catch
        {
            pr = PriceType.Error;
        }
 
        return pr;
    }

    //--gacha種類.
    public enum PriceType
    {
        /// <summary>
        /// Numeric values must match the price_type values sent in the draw list data, since
        /// AddDrawList and GetPriceType compare and cast them directly.
        /// </summary>
        Gold = 1,          //ゴールド.
        DiamondFree = 2,   //無償ジェム.
        Ticket = 3,        //各種チケット.
        DrawCardPoint = 4, //カードポイント.
        DiamondReal = 5,   //データ上のジェム.
        RealMoney   = 6,   //実際のお金.
        Error = 99,
    }
}
