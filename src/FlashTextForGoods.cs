/*
 * Builds the floating text comparing the stats of the goods the card now holds with the goods
 * recorded as last held. Each of the five stat rows runs from the last goods' value to the current
 * one, with a missing side counted as 0. When neither goods is found, no rows are added.
 */
using UnityEngine;

public class FlashTextForGoods :FlashText
{
	public FlashTextForGoods ()
	{
	}
	public static FlashTextForGoods Create (Transform refObject, UserCardData uc, float offset_x = 0, float Offset_y = 0)
	{
		FlashTextForGoods _flashText = FlashText.Create<FlashTextForGoods> (refObject, offset_x, Offset_y);
		_flashText.uc = uc;
		
		// uc.goods gives the current goods and GameRuntimeData.LastGoodsId gives the previous
		// goods, both read at the moment Create runs.
		Card2pb.UserEquipGoods _goods = GameRuntimeData.FindUserGoodsById (uc.goods);
		Card2pb.UserEquipGoods _LastGoods = GameRuntimeData.FindUserGoodsById (GameRuntimeData.LastGoodsId);
		
		if( ( _LastGoods != null ) && ( _goods != null ) )
		{
			_flashText.AddInfo( new FlashTextInfo( MLString.wuatttextlong, _LastGoods .physical_atk, _goods.physical_atk, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.faatttextlong, _LastGoods.magic_atk, _goods.magic_atk, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.hujiatextlong, _LastGoods.physical_def, _goods.physical_def, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.fakangtextlong, _LastGoods.magic_def, _goods.magic_def, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.lifetextlong, _LastGoods.life, _goods.life, string.Empty ) );
		}
		else if( ( _LastGoods == null ) && ( _goods != null ) )
		{
			_flashText.AddInfo( new FlashTextInfo( MLString.wuatttextlong, 0, _goods.physical_atk, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.faatttextlong, 0, _goods.magic_atk, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.hujiatextlong, 0, _goods.physical_def, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.fakangtextlong, 0, _goods.magic_def, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.lifetextlong, 0, _goods.life, string.Empty ) );
		}
		else if( ( _LastGoods != null ) && ( _goods == null ) )
		{
			_flashText.AddInfo( new FlashTextInfo( MLString.wuatttextlong, _LastGoods.physical_atk, 0, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.faatttextlong, _LastGoods.magic_atk, 0, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.hujiatextlong, _LastGoods.physical_def, 0, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.fakangtextlong, _LastGoods.magic_def, 0, string.Empty ) );
			_flashText.AddInfo( new FlashTextInfo( MLString.lifetextlong, _LastGoods.life, 0, string.Empty ) );
		}
		
		return _flashText;
	}
	
	/// <summary>
	/// Adds a fight point row; the caller supplies both values, because this class takes no fight
	/// point snapshot in Create.
	/// </summary>
	public void AddFightPoint(float preValue, float curValue)
	{
		FlashTextInfo info = new FlashTextInfo(MLString.Text_ZhanLi, (float)preValue, (float)curValue, string.Empty);
		AddInfo(info);
	}
	public void UpdateAfterUpgrade()
	{
	}
	
	public void UpdateAfterAdvanced()
	{
	}
}
