/*
 * Static helpers for a Unity NGUI client: reflection-based value copying, searches over a
 * GameObject's Transform hierarchy, NGUI event and collider wiring, layer and particle utilities,
 * protobuf serialization through two generated serializers, and parsing of CSV text and
 * comma-separated numbers. Apart from the BOM byte table, the class keeps no state, and most
 * methods stand alone. The protobuf path chains calls: ProtoToString → ProtoRuntimeSerialize →
 * getByteFromDll, and StringToProto → ProtoDeserialize → ProtoRuntimeDeserialize → RemoveBOM →
 * selectDeserializeDll. Most hierarchy searches use GetComponentsInChildren, whose result includes
 * the root object itself. The SetEnableNGUIObjs overload with a list must be called to disable
 * first, because that call creates the list the enabling call reads.
 */
using Card2pb;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Type = System.Type;
public class GenericHelper : ScriptableObject
{
    #region CopyFromProperties Serialize

 
    /// <summary>
    /// Selects how CopyFromProperties copies. Property reads and writes every public property
    /// through reflection. Method calls each public get_ method and writes each non-null result
    /// into the output property of the same name, catching errors.
    /// </summary>
    public enum eCopyFromProperties
    {
        Property,
        Method
    };
    #endregion

    /// <summary>
    /// Encoding.UTF8
    /// </summary>
    private readonly static byte[] sBOMBytes = new byte[] { 0xEF, 0xBB, 0xBF };

    /// <summary>
    /// Reports through isBom whether data starts with the three BOM bytes. Without them, the same
    /// array is returned uncopied; with them, a shorter copy is returned.
    /// </summary>
    public static byte[] RemoveBOM(byte[] data, ref bool isBom)
	{        
        isBom = false;

        if (data.Length >= 3)
        {
            if (data[0] == sBOMBytes[0] && data[1] == sBOMBytes[1] && data[2] == sBOMBytes[2])
            {
                isBom = true;
            }
        }

        if (!isBom)
        {
            return data;
        }

        int firstIndex = 0;
        // The scan skips each leading byte equal to any of the three BOM values, so firstIndex
        // lands on the first byte outside that set. For the three BOM bytes followed by other
        // data, firstIndex is 3.
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i] != sBOMBytes[0] && data[i] != sBOMBytes[1] && data[i] != sBOMBytes[2])
            {
                firstIndex = i;
                break;
            }
        }

        // Example: 10 bytes with firstIndex 3 give a 7-byte result holding data[3] through
        // data[9].
        byte[] result = new byte[data.Length - firstIndex];
        Array.Copy(data, firstIndex, result, 0, result.Length);
        return result;
    }

    /// <summary>
    /// Sets the public field fieldname on output from its text; GetField finds public fields only.
    /// int, float and bool are parsed with Parse methods that throw on text they reject. A field of
    /// any other type is left unchanged, with no log.
    /// </summary>
    public static void SerializeFromString(object output, string fieldname, string fieldvalue)
    {

        FieldInfo field = output.GetType().GetField(fieldname);

        if (field != null)
        {
            if (field.FieldType == typeof(int))
            {
                int data = int.Parse(fieldvalue);
                field.SetValue(output, data);

            }
            else if (field.FieldType == typeof(float))
            {
                // int.Parse and float.Parse read with the current culture, so whether "1,5" or
                // "1.5" is accepted depends on the device locale.
                float data = float.Parse(fieldvalue);
                field.SetValue(output, data);

            }
            else if (field.FieldType == typeof(bool))
            {
                // bool.Parse accepts "True" or "false" in any letter case but not "1" or "0";
                // SerializeProtobufFromObject uses "1" instead.
                var data = bool.Parse(fieldvalue);
                field.SetValue(output, data);
            }
            else if (field.FieldType == typeof(string))
            {
                field.SetValue(output, fieldvalue);
            }
        }
        else
        {
            Logger.Out(output.GetType(), LogLevel.WARNING, "CopyFrom: Can not find field: " + fieldname);
        }
    }
    //protobuf生成的文件属性改变
    public static void SerializeProtobufFromObject(object output, string propertyname, object propertyvalue)
    {
        // Works like SerializeFromString but on properties, such as those of protobuf-generated
        // classes. The int and float branches cast propertyvalue to string, so any other object
        // type throws InvalidCastException, and null makes the Parse call throw.
        PropertyInfo property = output.GetType().GetProperty(propertyname);

        if (property != null)
        {
            if (property.PropertyType == typeof(int))
            {
                int data = int.Parse((string)propertyvalue);
                property.SetValue(output, data, null);

            }
            else if (property.PropertyType == typeof(float))
            {
                float data = float.Parse((string)propertyvalue);
                property.SetValue(output, data, null);

            }
            else if (property.PropertyType == typeof(bool))
            {
                // "1".Equals compares as strings, so only the string "1" gives true; "true", "0"
                // or a boxed int 1 all set false.
                if ("1".Equals(propertyvalue))
                {
                    var data = true;
                    property.SetValue(output, data, null);
                }
                else
                {
                    var data = false;
                    property.SetValue(output, data, null);
                }
            }
            else if (property.PropertyType == typeof(string))
            {
                // For string properties the object is assigned as is, so it must already be a
                // string or null.
                property.SetValue(output, propertyvalue, null);
            }
        }
        else
        {
            Logger.Out(output.GetType(), LogLevel.WARNING, "CopyFrom: Can not find property: " + propertyvalue);
        }
    }
    //protobuf生成的相同对象转换
    public static void CopyFromProperties(object input, object output, eCopyFromProperties kind = eCopyFromProperties.Property)
    {
        // A null on either side makes the call a no-op.
        if (input == null || output == null)
        { return; }

        if (kind == eCopyFromProperties.Property)
        {
            // The PropertyInfo objects come from input's type and are applied to output, so output
            // must be that type or derive from it. A property without a setter, or an exception
            // inside a getter or setter, is not caught here and stops the copy partway.
            PropertyInfo[] properties = input.GetType().GetProperties();

            foreach (var item in properties)
            {
                item.SetValue(output, item.GetValue(input, null), null);
            }
        }
        else
        {
            //用方法转换
            MethodInfo[] tmp = input.GetType().GetMethods();
            foreach (var item in tmp)
            {
                // Public property getters compile to methods named get_Name, so this picks up
                // every readable public property, plus any other public method whose name starts
                // that way.
                if (!item.Name.StartsWith("get_"))
                { continue; }

                var propertyvalue = item.Invoke(input, null);

                // Null values are skipped, so output keeps its own value for them rather than
                // being cleared.
                if (propertyvalue != null)
                {
                    var propertyname = item.Name.Remove(0, 4);

                    //set_反射
                    propertyname = "set_" + propertyname;

                    // The lookup strips the 4-character get_ prefix and uses the bare name on
                    // output's type, so different types that share property names can be copied.
                    // The set_ name built above appears only in the debug message. Example:
                    // get_level looks up property level.
                    PropertyInfo property = output.GetType().GetProperty(item.Name.Remove(0, 4));

                    if (property != null)
                    {
                        // A type mismatch or missing setter is caught here and logged only when
                        // Config's DebugSerialize is on; the remaining properties still copy.
                        try
                        {
                            property.SetValue(output, propertyvalue, null);
                        }
                        catch (Exception exc)
                        {
                            if (Config.Get().DebugSerialize)
                            {
                                Logger.Out(typeof(GenericHelper), LogLevel.NOT_IMPORTANT, "CopyFromProperties: Exception:" + exc.Message);
                            }

                        }
                    }
                    else
                    {
                        if (Config.Get().DebugSerialize)
                        {
                            Logger.Out(typeof(GenericHelper), LogLevel.NOT_IMPORTANT, string.Format("CopyFromProperties: Can not find field:{0} from class {1} for Class {2}", propertyname, input.GetType(), output.GetType()));
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// propertyvalue的值一定是唯一
    /// </summary>
    public static T FindListItemFromProperty<T>(List<T> list, string propertyname, int propertyvalue)
    {
        // Returns the first item whose property propertyname equals propertyvalue, or default(T)
        // when none does. The value is cast straight to int, so the property must be of type int.
        // Reflection runs once for each item checked.
        T tResult = list.Find((x =>
        {
            PropertyInfo property = x.GetType().GetProperty(propertyname);
            if (property == null)
                Debug.LogError(typeof(T) + " has no property id");
            int id = 0;
            id = (int)property.GetValue(x, null);
            return id == propertyvalue;
        }));
        return tResult;
    }

    /// <summary>
    /// 在center的x,z轴radius的范围内随机取一坐标
    /// </summary>
    public static Vector3 GetRandomPosFromRadius(Vector3 center, float radius)
    {
        // Each offset is uniform in [-radius, radius) on its own axis, so the point lies in a
        // square of side 2*radius around center. Example: NextDouble 0.75 maps to 0.5, and times
        // radius 4 gives +2.
        var targetpos = center;

        // Draws from the static BattleStatus.rand, so each call advances that shared sequence.
        double rx = BattleStatus.rand.NextDouble();
        double rz = BattleStatus.rand.NextDouble();
        rx = rx * 2 - 1;
        rz = rz * 2 - 1;
        //向x正负两个方向偏移
        float x = (float)(rx * radius);
        //向z正负两个方向偏移
        float z = (float)(rz * radius);
        targetpos.x += x;
        targetpos.z += z;

        //高度不能变
        targetpos.y = center.y;

        return targetpos;
    }

    public static Transform FindChildByName(Transform go, string childname)
    {
        // Without the flag, GetComponentsInChildren returns go itself and only active descendants,
        // in depth-first order. The first name for which CompareTo returns 0 wins.
        Transform[] children = go.GetComponentsInChildren<Transform>();
        foreach (var p in children)
        {
            if (p.name.CompareTo(childname) == 0)
                return p;
        }
        return null;
    }

    public static T FindParentByType<T>(GameObject go) where T : Component
    {
        // The search starts at go's parent, so a T on go itself is ignored. It climbs until a T is
        // found or the root has been passed, and returns null in the second case.
        T t = null;
        var tmp = go.transform.parent;
        while (tmp != null && t == null)
        {
            t = tmp.GetComponent<T>();
            tmp = tmp.parent;
        }
        return t;
    }

    public static GameObject FindChildByName(GameObject go, string childname, bool recursively = false)
    {
        if (go == null)
        {
            return null;
        }
        // recursively is passed as GetComponentsInChildren's includeInactive argument. All
        // descendants and go are always searched; the flag only decides whether inactive ones
        // count.
        Transform[] children = go.transform.GetComponentsInChildren<Transform>(recursively);
        foreach (var p in children)
        {
            if (p.name.CompareTo(childname) == 0)
                return p.gameObject;
        }
        return null;
    }

    /// <summary>
    /// The T on the child at path (a Find path under go); null when the child is missing, or
    /// inactive and includeInactive is false.
    /// </summary>
    public static T FindChildScript<T>(GameObject go, string path, bool includeInactive = false) where T : Component
    {
        // Transform.Find takes a slash-separated path relative to go, such as "Panel/Button", and
        // finds the child even when it is inactive. The activeInHierarchy check then filters
        // inactive children out unless includeInactive is set.
        Transform child = go == null ? null : go.transform.Find(path);
        if (child == null || (!includeInactive && !child.gameObject.activeInHierarchy))
            return null;
        return child.GetComponent<T>();
    }

    /// <summary>
    /// Shows or hides the child at path (a Find path under go), or go itself when no path is given;
    /// a child under an inactive parent only with includeInactive.
    /// </summary>
    public static void SetChildActive(GameObject go, bool active, string path = null, bool includeInactive = false)
    {
        Transform t = go == null ? null : (string.IsNullOrEmpty(path) ? go.transform : go.transform.Find(path));
        // go itself is always toggled. A child is toggled only when its parent is active in the
        // hierarchy, unless includeInactive is set. Example: path "A/B" with A inactive does
        // nothing by default.
        if (t != null && (includeInactive || t == go.transform || t.parent.gameObject.activeInHierarchy))
            t.gameObject.SetActive(active);
    }

    public static Dictionary<string, Transform> FindChildrenByNames(GameObject go, string[] childNames)
    {
        var childrenDict = new Dictionary<string, Transform>();
        if (go == null)
        {
            return childrenDict;
        }
        // Inactive descendants and go itself are included. Each child is checked against every
        // name, so the cost grows as children times names.
        Transform[] children = go.transform.GetComponentsInChildren<Transform>(true);

        for (int i = 0; i < children.Length; ++i)
        {
            for (int j = 0; j < childNames.Length; ++j)
            {
                if (children[i] == null || string.IsNullOrEmpty(childNames[j])) continue;

                Transform child = children[i];
                string name = childNames[j];
                if (child.name.CompareTo(name) == 0)
                {
                    // Dictionary.Add throws ArgumentException when a key repeats. This happens
                    // when two matching descendants share a name, or when a name listed twice
                    // matches.
                    childrenDict.Add(name, child);
                }
            }
        }
        return childrenDict;
    }

    public static T FindChildInDict<T>(Dictionary<string,Transform> dict,string name)where T : Component
    {
        Transform child = null;
        T comp = null;
        bool isGot = false;
        // A missing key, a null child, or a child without T all return null after one error log.
        if(dict.TryGetValue(name,out child) && child != null)
        {
            comp = child.GetComponent<T>();
            if (comp != null)
                isGot = true;
        }
        if(!isGot)
        {
            Logger.Out($"can not find child : {name}", LogLevel.ERROR);
        }
        return comp;
    }

    /// <summary>
    /// 查找带某些字符的子物体，大小写不分
    /// </summary>
    public static GameObject FindChildByPartName(GameObject go, string childPartName, bool includeInactive = false, bool isEqualsName = false)
    {
        if (go == null)
        {
            return null;
        }
        // Both modes compare ordinally and are case-sensitive: Equals matches the whole name,
        // Contains matches a substring. go itself comes first in the array, so it can be the
        // result.
        Transform[] children = go.transform.GetComponentsInChildren<Transform>(includeInactive);
        foreach (var p in children)
        {
            if (isEqualsName)
            {
                if (p.name.Equals(childPartName))
                {
                    return p.gameObject;
                }
            }
            else
            {
                if (p.name.Contains(childPartName))
                {
                    return p.gameObject;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// find all children which include some characters, the same name will be cover up.
    /// </summary>
    public static Dictionary<string, Transform> FindChildrenByPartName(GameObject go, string childPartName, bool includeInactive = false, bool isEqualsName = false)
    {
        Dictionary<string, Transform> childrenDict = new Dictionary<string, Transform>();
        if (go == null)
        {
            return childrenDict;
        }
        // Walks inactive descendants and go too. A null or empty childPartName yields an empty
        // dictionary, because every child is skipped.
        Transform[] children = go.transform.GetComponentsInChildren<Transform>(true);

        for (int i = 0; i < children.Length; ++i)
        {
            if (children[i] == null || string.IsNullOrEmpty(childPartName)) continue;

            Transform child = children[i];
            // Example: children Icon and Icon_bg with part Icon give keys Icon and Icon_bg. Two
            // children both named Icon leave the later one in depth-first order.
            if (child.name.Contains(childPartName))
            {
                //get all but the same name will be cover up
                childrenDict[child.name] = child;
            }
        }
        return childrenDict;
    }

    public static void NGUIOnClickSound(GameObject go, UIEventListener.VoidDelegate onClickCallBack, string soundName = "")
    {
        if (go != null)
        {
            // bc is null when go has no BoxCollider. It is handed to UIEventManager.AddOnClick as
            // is, together with the sound name.
            BoxCollider bc = go.GetComponent<BoxCollider>();
            UIEventManager.AddOnClick(bc, onClickCallBack, soundName);
        }
    }

    public static void NGUIOnClickSoundNone(GameObject go, UIEventListener.VoidDelegate onClickCallBack)
    {
        if (go != null)
        {
            BoxCollider bc = go.GetComponent<BoxCollider>();
            // Without a BoxCollider, nothing is registered. The listener is reused or added, and
            // += stacks handlers, so registering twice fires the callback twice per click.
            if (bc != null)
            {
                UIEventListener listener = go.GetComponent<UIEventListener>();
                if (listener == null)
                {
                    listener = go.AddComponent<UIEventListener>();
                }
                listener.onClick += onClickCallBack;
            }
        }
    }

    public static void NGUIOnDrag(GameObject go, UIEventListener.VectorDelegate onDragCallBack)
    {
        if (go != null)
        {
            BoxCollider bc = go.GetComponent<BoxCollider>();
            UIEventListener listener = go.GetComponent<UIEventListener>();
            if (listener == null)
            {
                listener = go.AddComponent<UIEventListener>();
            }
            // As with clicks, each call adds one more handler to the single UIEventListener on go.
            listener.onDrag += onDragCallBack;
        }
    }

    public static void NGUIOnPress(GameObject go, UIEventListener.BoolDelegate onPressCallBack)
    {
        if (go != null)
        {
            BoxCollider bc = go.GetComponent<BoxCollider>();
            UIEventListener listener = go.GetComponent<UIEventListener>();
            if (listener == null)
            {
                listener = go.AddComponent<UIEventListener>();
            }
            listener.onPress += onPressCallBack;
        }
    }

    /// <summary>
    /// Drags that start on go move the scroll view of panel along the axes it scrolls.
    /// </summary>
    public static void NGUIUDragScrollViewHandle(GameObject go, UIPanel panel)
    {
        // A null panel, or a panel without a UIScrollView, leaves go without a drag handler.
        UIScrollView sv = panel == null ? null : panel.GetComponent<UIScrollView>();
        if (sv == null)
            return;
        // Vertical views drop the x component and Horizontal views drop y; any other movement
        // passes both. Example: delta (5, 3) on a Vertical view moves it by (0, 3, 0).
        NGUIOnDrag(go, (g, delta) => sv.MoveRelative(new Vector3(
            sv.movement == UIScrollView.Movement.Vertical ? 0f : delta.x,
            sv.movement == UIScrollView.Movement.Horizontal ? 0f : delta.y, 0f)));
    }

    /// <summary>
    /// Puts an existing child under parent as NGUITools.AddChild does: unmoved, unscaled, on the
    /// parent's layer.
    /// </summary>
    public static void NGUIAddChild(GameObject parent, GameObject child)
    {
        Transform t = child.transform;
        // Assigning parent keeps the world pose. The local resets that follow then place the child
        // at the parent's origin with identity rotation and unit scale.
        t.parent = parent.transform;
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
        // Only child's own layer changes; its descendants keep theirs. SetLayer changes a whole
        // subtree.
        child.layer = parent.layer;
    }

    public static void NGUIOnClickSound(GameObject root, string childName, UIEventListener.VoidDelegate onClickCallBack, string soundName = "", bool includeInactive = false)
    {
        // includeInactive feeds the flag that FindChildByName calls recursively. A missing child
        // registers nothing and logs nothing.
        GameObject go = FindChildByName(root, childName, includeInactive);
        if (go != null)
        {
            NGUIOnClickSound(go, onClickCallBack, soundName);
        }
    }

    public static void NGUIOnClick(GameObject go, UIEventListener.VoidDelegate onClickCallBack)
    {
        NGUIOnClickSound(go, onClickCallBack, string.Empty);
    }

    public static bool NGUIOnClick(GameObject root, string childname, UIEventListener.VoidDelegate onClickCallBack)
    {
        // Searches active objects only. The return value tells the caller whether a child named
        // childname was found and wired.
        GameObject go = FindChildByName(root, childname, false);
        if (go != null)
        {
            NGUIOnClickSound(go, onClickCallBack, string.Empty);
            return true;
        }
        return false;
    }

    public static void PlayNGUIButtonSound(GameObject buttonobj, string audioname)
    {
        // Reuses an existing UIPlaySound or adds one. The volume is copied from SystemSettings at
        // this call, so a later change in settings does not reach this button.
        UIPlaySound playsound = buttonobj.GetComponent<UIPlaySound>();
        if (playsound == null)
        {
            playsound = buttonobj.AddComponent<UIPlaySound>();
        }
        playsound.audioClip = ResManager.LoadSound(audioname);
        playsound.volume = SystemSettings.Sound_Volume;
    }

    public static T FindChildWidgetByName<T>(GameObject go, string childname, bool recursively = false)where T:UIWidget
    {
        T t = default(T);
        if (go == null)
        {
            return t;
        }
        // Returns GetComponent<T> of the first name match. This is null when that object has no T,
        // even if a later object with the same name has one.
        Transform[] children = go.transform.GetComponentsInChildren<Transform>(recursively);
        foreach (var p in children)
        {
            if (p.name.CompareTo(childname) == 0)
                return p.GetComponent<T>();
        }
        return t;
    }

    public static UIProgressBar FindChildProcessBardByName(GameObject go, string childname)
    {
        UIProgressBar r = null;
        // Searches only go and its active descendants; go must not be null.
        Transform[] children = go.transform.GetComponentsInChildren<Transform>();
        foreach (var p in children)
        {
            if (p.name.CompareTo(childname) == 0)
                return p.GetComponent<UIProgressBar>();
        }
        return r;
    }

    public static  UIPanel FindChildUIPanelName(GameObject go, string childname)
    {
        UIPanel r = null;
        // Same search as FindChildProcessBardByName, returning the UIPanel of the first match or
        // null.
        Transform[] children = go.transform.GetComponentsInChildren<Transform>();
        foreach (var p in children)
        {
            if (p.name.CompareTo(childname) == 0)
                return p.GetComponent<UIPanel>();
        }
        return r;
    }

    /// <summary>
    /// 创建UI特效
    /// </summary>
    /// <param name="destroytime">播放时间-1则永远播放</param>
    public static GameObject CreateUIEffects(GameObject uiroot, string parentname, string nguiname, float destroytime = 3f)
    {
        // Loads the prefab, clones it under the first active object named parentname in uiroot,
        // and schedules destruction. A destroytime of 0 or less, such as -1, keeps the clone.
        // Example: the default of 3 removes it three seconds later.
        GameObject effect = ResManager.LoadNGUIRes(nguiname);
        GameObject parent = FindChildByName(uiroot, parentname, false);

        GameObject clone = NGUITools.AddChild(parent, effect);

        if (destroytime > 0)
        {
            UnityEngine.Object.Destroy(clone, destroytime);
        }
        return clone;
    }

    public static void CreateUIEffects(string nguiname, float destroytime = 3f)
    {
        GameObject effect = ResManager.LoadNGUIRes(nguiname);
        // This overload parents the effect under StateManager's shared 2D NGUI root and returns
        // nothing, so the caller cannot reach the clone.
        GameObject parent = StateManager.share.ngui_2d_root;

        GameObject clone = NGUITools.AddChild(parent, effect);

        if (destroytime > 0)
        {
            UnityEngine.Object.Destroy(clone, destroytime);
        }
    }

    public static void AddNGUITweenAlpha(GameObject go,float from=0,float to=1,float duration=0.3f,float delay=0)
    {
        // Adds a new TweenAlpha on every call rather than reusing one, so repeated calls stack
        // tweens on go.
        TweenAlpha ta = go.AddComponent<TweenAlpha>();
        ta.value = 0;
        ta.from = from;
        ta.to = to;
        ta.duration = duration;
        ta.delay = delay;
    }

    public static void SetEnableBoxCollider(GameObject root, bool isenable, bool includeInactive = false)
    {
        if (root == null)
        {
            return;
        }
        // GetComponentsInChildren also returns disabled colliders; includeInactive only governs
        // colliders on inactive GameObjects.
        BoxCollider[] bc = root.GetComponentsInChildren<BoxCollider>(includeInactive);
        foreach (var p in bc)
        {
            p.enabled = isenable;
        }
    }

    public static void SetEnableNGUIObjs(GameObject root, bool isenable)
    {
        if (root == null)
        {
            return;
        }
        // Colliders on inactive objects are skipped. When enabling, each collider's GameObject is
        // deactivated and reactivated, so its components receive OnDisable and OnEnable again.
        BoxCollider[] bc = root.GetComponentsInChildren<BoxCollider>();
        foreach (var p in bc)
        {
            p.enabled = isenable;
            //重新激活，los检查
            if (isenable)
            {
                p.gameObject.SetActive(false);
                p.gameObject.SetActive(true);
            }
        }
    }
    public static void SetDisableNGUIObjsExpect(GameObject root, GameObject ExpectObj)
    {
        if (root == null)
        {
            return;
        }
        BoxCollider[] bc = root.GetComponentsInChildren<BoxCollider>();
        foreach (var p in bc)
        {
            // Every other collider under root is disabled, and nothing here re-enables them.
            if (p.gameObject != ExpectObj)
            {
                p.enabled = false;
            }
        }
    }

    public static void SetEnableNGUIObjs(GameObject root, bool isenable, ref List<BoxCollider> object_not_change)
    {
        if (root == null)
        {
            return;
        }
        // Call with isenable false first. That call replaces object_not_change with a new list of
        // colliders that were already disabled, and the enabling call skips them so they stay off.
        // An enabling call with a null list throws at Find.
        if (!isenable)
        {
            object_not_change = new List<BoxCollider>();
        }

        BoxCollider[] bc = root.GetComponentsInChildren<BoxCollider>();
        foreach (var p in bc)
        {
            if (isenable)
            {
                // Example: A is enabled and B disabled before the pair of calls. Disabling records
                // [B] and turns A off; enabling turns A on and toggles its GameObject, leaving B
                // off.
                BoxCollider bchas = object_not_change.Find(x =>
                {
                    return x == p;
                });
                if (bchas == null)
                {
                    p.enabled = isenable;
                    //重新激活，los检查
                    p.gameObject.SetActive(false);
                    p.gameObject.SetActive(true);
                }

            }
            else
            {
                if (!p.enabled)
                {
                    object_not_change.Add(p);
                }
                else
                {
                    p.enabled = isenable;
                }
            }
        }
    }

    /// <summary>
    /// Hides widgets and also disables all colliders; showing again re-enables them.
    /// </summary>
    public static void SetVisibleNGUIObjs(GameObject root, bool isvisible)
    {
        // Only widgets on active objects are found, and root must not be null. The collider step
        // goes through the two-argument SetEnableNGUIObjs, so showing also re-toggles each
        // collider's GameObject.
        UISprite[] sp = root.GetComponentsInChildren<UISprite>();
        foreach (var p in sp)
        {
            p.enabled = isvisible;
        }
        UILabel[] lb = root.GetComponentsInChildren<UILabel>();
        foreach (var p in lb)
        {
            p.enabled = isvisible;
        }

        UITexture[] texture = root.GetComponentsInChildren<UITexture>();
        foreach (var p in texture)
        {
            p.enabled = isvisible;
        }

        SetEnableNGUIObjs(root, isvisible);
    }

    /// <summary>
    /// 设置层，包括子层
    /// </summary>
    public static void SetLayer(GameObject root, string layername, bool includeInactive = false)
    {
        root.layer = LayerMask.NameToLayer(layername);
        // GetComponentsInChildren includes root, so root's layer is set again in the loop, with
        // NameToLayer called once per object.
        Transform[] children = root.transform.GetComponentsInChildren<Transform>(includeInactive);
        foreach (var p in children)
        {
            p.gameObject.layer = LayerMask.NameToLayer(layername);
        }
    }

    /// <summary>
    /// 获取指定层的层掩码
    /// 仅返回这个层的遮罩
    /// </summary>
    public static LayerMask GetLayerMask(string ln)
    {
        // Shifts 1 left by the layer index. Example: layer 8 gives 256.
        return (LayerMask)(1 << LayerMask.NameToLayer(ln));
    }

    /// <summary>
    /// 播放/停止粒子
    /// </summary>
    public static void PlayParticles(ParticleSystem[] particles, bool play)
    {
        if (particles == null)
        {
            return;
        }
        foreach (var p in particles)
        {
            if (p == null)
            {
                continue;
            }
            if (play)
            {
                // Passing true also plays or stops the child particle systems of each entry.
                p.Play(true);
            }
            else
            {
                p.Stop(true);
            }
        }
    }

    #region Protobuf Extension Method

    /// <summary>
    /// 反序列化函数静态快捷实现
    /// </summary>
    public static T ProtoDeserialize<T>(byte[] bs)
    {
        // Same as ProtoRuntimeDeserialize, including BOM stripping and the fallback between the
        // two serializers.
        return ProtoRuntimeDeserialize<T>(bs);
    }

    /// <summary>
    /// 获取 生成后的xx.cs 文件中存在的类 以返回其序列化后的字节数组。
    /// 如果在生成后的xx.cs中不存在就返回null。
    /// </summary>
    private static byte[] getByteFromDll<T>(MemoryStream stream, T t)
    {
        // Asks the first generated serializer whether it knows the runtime type of t, then the
        // second; the first that does writes into stream. A type known to neither gives null, with
        // no log.
        Type clazz = t.GetType();
        Card2Serializer_1 sr1 = new Card2Serializer_1();
        bool isDefined = sr1.IsDefined(clazz);
        if (isDefined)
        {
            sr1.Serialize(stream, t);
            return stream.ToArray();
        }
        Card2Serializer_2 sr2 = new Card2Serializer_2();
        isDefined = sr2.IsDefined(clazz);
        if (isDefined)
        {
            sr2.Serialize(stream, t);
            return stream.ToArray();
        }
        return null;
    }

    /// <summary>
    /// 尝试返回反序列化的数据。
    /// </summary>
    private static T selectDeserializeDll<T>(MemoryStream stream, T t)
    {
        // Tries the first serializer and drops its exception silently. Only then does it rewind
        // the stream to 0, since a failed read may have moved it, and try the second, logging that
        // exception. If both fail, the t passed in is returned.
        var isSuccess = false;
        Card2Serializer_1 sr1 = new Card2Serializer_1();
        try
        {
            // Success means only that no exception was thrown. The first serializer's result is
            // kept even if the second could also read the data.
            t = (T)sr1.Deserialize(stream, null, typeof(T));
            isSuccess = true;
        }
        catch (Exception) { }
        if (!isSuccess)
        {
            Card2Serializer_2 sr2 = new Card2Serializer_2();
            stream.Position = 0;
            try
            {
                t = (T)sr2.Deserialize(stream, null, typeof(T));
                isSuccess = true;
            }
            catch (Exception ex) { Debug.LogError(ex); }
        }
        return t;
    }

    /// <summary>
    /// 序列化对象
    /// </summary>
    public static byte[] ProtoRuntimeSerialize<T>(T t)
    {
        // A null object gives an empty array, while an object neither serializer defines gives
        // null.
        if (t == null)
            return new byte[0];

        byte[] result = null;
        using (MemoryStream stream = new MemoryStream())
        {
            result = getByteFromDll(stream, t);
        }
        return result;
    }

    /// <summary>
    /// 从一个byte[] 反序列化成一个对象
    /// </summary>
    public static T ProtoRuntimeDeserialize<T>(byte[] bs)
    {
        T t;
        t = default(T);
        var isBom = false;
        // bs must not be null, because RemoveBOM reads its length. A leading BOM is removed before
        // the bytes reach the serializers.
        using (MemoryStream stream = new MemoryStream(RemoveBOM(bs, ref isBom)))
        {
            t = selectDeserializeDll(stream, t);
        }

        return t;
    }
    /// <summary>
    /// 将对象序列化成字符串
    /// </summary>
    public static string ProtoToString<T>(T t)
    {
        string ret = string.Empty;
        // Convert.ToBase64String throws ArgumentNullException when serialization returns null,
        // that is for a type neither serializer defines. A null t yields an empty string.
        byte[] data = ProtoRuntimeSerialize(t);
        ret = Convert.ToBase64String(data);
        return ret;
    }

    /// <summary>
    /// 解析来自服务器的string
    /// </summary>
    public static T StringToProto<T>(string base64String)
    {
        // Malformed base64 throws FormatException inside the try. Like any exception from
        // deserializing, it is logged and turned into default(T).
        try
        {
            byte[] data = Convert.FromBase64String(base64String);
            var resp = GenericHelper.ProtoDeserialize<T>(data);
            return resp;
        }
        catch (Exception ex)
        {
            Debug.LogError(ex);
            return default(T);
        }

    }

    #endregion

    /// <summary>
    /// 读取CSV文件
    /// </summary>
    public static List<List<string>> ReadCSV(string filename)
    {
        List<List<string>> info = new List<List<string>>();
        // filename is a Resources path without extension. Each line becomes one row of fields.
        TextAsset csvFile = Resources.Load<TextAsset>(filename);
        StringReader reader = new StringReader(csvFile.text);
        string line = reader.ReadLine();
        // Reading stops at the first empty line or at the end of the text, so rows after a blank
        // line are not read.
        while (!string.IsNullOrEmpty(line))
        {
            string str = line;
            List<string> tempList = new List<string>();
            info.Add(tempList);
            while (true)
            {
                // Each pass removes one field from the front of str; an empty remainder ends the
                // row.
                if (str.Length == 0)
                {
                    break;
                }
                else if (str.StartsWith("\""))
                {
                    var lastIndex = -1;
                    var closed = false;
                    // Starts at 1, so the quoted value "" is closed at index 1. Pairs of
                    // quotes ("") are escaped quotes; a field ends at a quote followed by a comma
                    // or end of line.
                    for (int i = 1; i < str.Length; ++i)
                    {
                        if (str[i] == '\"')
                        {
                            if (i - lastIndex > 1)
                            {
                                // Example: for "a""b", the quote at index 2 is followed by another
                                // quote, so lastIndex becomes 2 and index 3 is skipped as its
                                // pair. The quote at 5 ends the line, giving key a""b, which
                                // Replace turns into a"b.
                                if (i + 1 >= str.Length || str[i + 1] == ',')
                                {
                                    string key = str.Substring(1, i - 1);
                                    key = key.Replace("\"\"", "\"");
                                    tempList.Add(key);
                                    str = str.Remove(0, i + 1);
                                    closed = true;
                                    break;
                                }
                                else
                                {
                                    lastIndex = i;
                                }
                            }
                        }
                    }
                    // With no closing quote, everything after the opening quote up to the end of
                    // the line becomes the last field of the row, with doubled quotes still
                    // collapsed.
                    if (!closed)
                    {
                        tempList.Add(str.Substring(1).Replace("\"\"", "\""));
                        break;
                    }
                }
                else
                {
                    // An unquoted field runs to the next comma or end of line, with no trimming.
                    // Example: a,b gives a then b. A trailing comma, as in a, leaves str empty, so
                    // no empty last field is added.
                    int index = str.IndexOf(',');
                    if (index < 0)
                    {
                        index = str.Length;
                    }
                    string key = str.Substring(0, index);
                    tempList.Add(key);

                    if (index != str.Length)
                    {
                        str = str.Remove(0, index + 1);
                    }
                    else
                    {
                        break;
                    }
                }
            }

            line = reader.ReadLine();
        }
        return info;
    }

    public static Queue<float> ParseStringToNumberArray(string str)
    {
        // Null or empty input gives an empty queue. Otherwise each comma-separated piece goes
        // through float.Parse, which throws on empty or non-numeric pieces. Example: "1,2.5"
        // enqueues 1 then 2.5.
        Queue<float> queue = new Queue<float>();
        if (string.IsNullOrEmpty(str))
        {
            return queue;
        }

        string[] strArry = str.Split(',');
        foreach (var s in strArry)
        {
            float value = float.Parse(s);
            queue.Enqueue(value);
        }
        return queue;
    }

    /// <summary>
    /// 字符串转化为整数表 "0" => [0]
    /// </summary>
    public static List<int> ParseStringToIntList(string str)
    {
        // All or nothing: one piece that TryParse rejects clears the list. Example: "1,x,3" gives
        // an empty list, and so does "", since Split yields one empty piece; str must not be null.
        List<int> list = new List<int>();

        string[] strArry = str.Split(',');
        foreach (var s in strArry)
        {
            int value;
            bool success = int.TryParse(s, out value);
            if (success)
            {
                list.Add(value);
            }
            else
            {
                list.Clear();
                break;
            }
        }
        return list;
    }

    public static int CardToScrap(Card2pb.Card card)
    {
        // Example: grade 3 gives 30.
        return card.grade * 10;
    }

    public static int GetItemIndex(string name)
    {
        // Parses the text after the first underscore, so "item_12" gives 12. With no underscore, i
        // is -1 and the whole name is parsed. Text that TryParse rejects gives 0.
        int i = name.IndexOf("_");
        int cnt = 0;
        int.TryParse(name.Substring(i + 1), out cnt);

        return cnt;
    }

    public static Vector3 Vector3Divide(Vector3 lhs, Vector3 rhs)
    {
        // Works per component; a zero component in rhs gives infinity or NaN there under float
        // rules, with no exception.
        return new Vector3(lhs.x / rhs.x, lhs.y / rhs.y, lhs.z / rhs.z);
    }

    public static Vector3 Vector3Multiply(Vector3 lhs, Vector3 rhs)
    {
        return new Vector3(lhs.x * rhs.x, lhs.y * rhs.y, lhs.z * rhs.z);
    }

    /// <summary>
    /// 解析str后面的数字
    /// 如果不存在则返回0
    /// c为str包含的最后的字符
    /// </summary>
    public static int NumberFromSuffix(string str, string c)
    {
        // Parses what follows the last occurrence of c: ("hero_3", "_") gives 3. When c is absent,
        // index is -1 and the whole string is parsed. A failed parse logs an error and returns -1.
        int index = str.LastIndexOf(c);
        string suffix = str.Substring(index + 1, str.Length - index - 1);

        int num = -1;
        bool ret = int.TryParse(suffix, out num);

        if (ret)
        {
            return num;
        }
        else
        {
            Debug.LogError(string.Format("it can not parse string {0} from suffix to number", str));
            return -1;
        }
    }

}
