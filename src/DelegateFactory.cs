/*
 * Bridges Lua functions to sixteen fixed C# delegate types. Register fills dict with one creator
 * per delegate type and passes those creators, plus per-type check and push methods, to
 * DelegateTraits, TypeTraits and StackTraits. Register, or Init, must therefore run before any
 * CreateDelegate call. CreateDelegate finds the creator for the requested type. It then either
 * reuses a LuaDelegate that the function's LuaState already holds for the same function (and
 * self), or builds a new nested _Event wrapper and records it with AddLuaDelegate. Each wrapper
 * turns a C# invocation into a protected Lua call: it pushes an optional self table, then the
 * arguments, and reads back a boolean or number where the delegate returns one. RemoveDelegate
 * takes a Lua-backed entry out of a multicast delegate and hands its Lua references to the state's
 * delayed disposal.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

/// <summary>
/// Auto generate delegate used to intergrated with Lua
/// </summary>
public class DelegateFactory
{
    /// <summary>
    /// Shape of every creator stored in dict. func may be null, which yields a no-op delegate. self
    /// is the table given to the Lua function ahead of the delegate's own arguments. flag true
    /// binds the wrapper's CallWithSelf, false binds Call.
    /// </summary>
    public delegate Delegate DelegateCreate(LuaFunction func, LuaTable self, bool flag);
    /// <summary>
    /// Maps each exact delegate Type to its creator. Lookups use the exact Type, so a type not
    /// listed in Register, such as System.Action&lt;long&gt;, is not found and CreateDelegate
    /// throws. The dictionary is public and mutable, but Register clears it before refilling.
    /// </summary>
    public static Dictionary<Type, DelegateCreate> dict = new Dictionary<Type , DelegateCreate>();
    
    /// <summary>
    /// The class has no instance fields, so this one shared instance only serves as the target for
    /// the creator, check and push methods bound in Register.
    /// </summary>
    static DelegateFactory factory = new DelegateFactory();

    /// <summary>
    /// Does nothing beyond Register, so calling either one produces the same tables.
    /// </summary>
    public static void Init()
    {
        Register();
    }

    public static void Register()
    {
        // Clearing first lets Register run more than once without Dictionary.Add throwing
        // ArgumentException on a key already present. The traits blocks further down are not
        // cleared; they are simply given Init calls or Push assignments again.
        dict.Clear();
        // Sixteen delegate types are registered. Supporting another type takes a creator method, a
        // Check_ method, a Push_ method, an _Event wrapper class, and one line in each of the four
        // blocks of this method.
        dict.Add(typeof(System.Action), new DelegateCreate(factory.System_Action));
        dict.Add(typeof(UnityEngine.Events.UnityAction), new DelegateCreate(factory.UnityEngine_Events_UnityAction));
        dict.Add(typeof(System.Predicate<System.Int32>), new DelegateCreate(factory.System_Predicate_int));
        dict.Add(typeof(System.Action<System.Int32>), new DelegateCreate(factory.System_Action_int));
        dict.Add(typeof(System.Comparison<System.Int32>), new DelegateCreate(factory.System_Comparison_int));
        dict.Add(typeof(System.Func<System.Int32,System.Int32>), new DelegateCreate(factory.System_Func_int_int));
        dict.Add(typeof(System.Predicate<SkillData>), new DelegateCreate(factory.System_Predicate_SkillData));
        dict.Add(typeof(System.Action<SkillData>), new DelegateCreate(factory.System_Action_SkillData));
        dict.Add(typeof(System.Comparison<SkillData>), new DelegateCreate(factory.System_Comparison_SkillData));
        dict.Add(typeof(UnityEngine.Camera.CameraCallback), new DelegateCreate(factory.UnityEngine_Camera_CameraCallback));
        dict.Add(typeof(UnityEngine.Application.LowMemoryCallback), new DelegateCreate(factory.UnityEngine_Application_LowMemoryCallback));
        dict.Add(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), new DelegateCreate(factory.UnityEngine_Application_AdvertisingIdentifierCallback));
        dict.Add(typeof(UnityEngine.Application.LogCallback), new DelegateCreate(factory.UnityEngine_Application_LogCallback));
        dict.Add(typeof(UnityEngine.AudioClip.PCMReaderCallback), new DelegateCreate(factory.UnityEngine_AudioClip_PCMReaderCallback));
        dict.Add(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), new DelegateCreate(factory.UnityEngine_AudioClip_PCMSetPositionCallback));
        dict.Add(typeof(System.Action<UnityEngine.AsyncOperation>), new DelegateCreate(factory.System_Action_UnityEngine_AsyncOperation));

        // These lines read back from dict, so they must come after the Add calls. A type missing
        // above would throw KeyNotFoundException here instead of failing later at a call site.
        DelegateTraits<System.Action>.Init(dict[typeof(System.Action)]);
        DelegateTraits<UnityEngine.Events.UnityAction>.Init(dict[typeof(UnityEngine.Events.UnityAction)]);
        DelegateTraits<System.Predicate<System.Int32>>.Init(dict[typeof(System.Predicate<System.Int32>)]);
        DelegateTraits<System.Action<System.Int32>>.Init(dict[typeof(System.Action<System.Int32>)]);
        DelegateTraits<System.Comparison<System.Int32>>.Init(dict[typeof(System.Comparison<System.Int32>)]);
        DelegateTraits<System.Func<System.Int32,System.Int32>>.Init(dict[typeof(System.Func<System.Int32,System.Int32>)]);
        DelegateTraits<System.Predicate<SkillData>>.Init(dict[typeof(System.Predicate<SkillData>)]);
        DelegateTraits<System.Action<SkillData>>.Init(dict[typeof(System.Action<SkillData>)]);
        DelegateTraits<System.Comparison<SkillData>>.Init(dict[typeof(System.Comparison<SkillData>)]);
        DelegateTraits<UnityEngine.Camera.CameraCallback>.Init(dict[typeof(UnityEngine.Camera.CameraCallback)]);
        DelegateTraits<UnityEngine.Application.LowMemoryCallback>.Init(dict[typeof(UnityEngine.Application.LowMemoryCallback)]);
        DelegateTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Init(dict[typeof(UnityEngine.Application.AdvertisingIdentifierCallback)]);
        DelegateTraits<UnityEngine.Application.LogCallback>.Init(dict[typeof(UnityEngine.Application.LogCallback)]);
        DelegateTraits<UnityEngine.AudioClip.PCMReaderCallback>.Init(dict[typeof(UnityEngine.AudioClip.PCMReaderCallback)]);
        DelegateTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Init(dict[typeof(UnityEngine.AudioClip.PCMSetPositionCallback)]);
        DelegateTraits<System.Action<UnityEngine.AsyncOperation>>.Init(dict[typeof(System.Action<UnityEngine.AsyncOperation>)]);

        // Each delegate type gets a checker built as Func<IntPtr,int,bool> around its Check_
        // method. Each checker tests, through TypeChecker, whether the value at a given position
        // can serve as that delegate type.
        TypeTraits<System.Action>.Init(new Func<IntPtr,int,bool>(factory.Check_System_Action));
        TypeTraits<UnityEngine.Events.UnityAction>.Init(new Func<IntPtr,int,bool>(factory.Check_UnityEngine_Events_UnityAction));
        TypeTraits<System.Predicate<System.Int32>>.Init(new Func<IntPtr,int,bool>(factory.Check_System_Predicate_int));
        TypeTraits<System.Action<System.Int32>>.Init(new Func<IntPtr,int,bool>(factory.Check_System_Action_int));
        TypeTraits<System.Comparison<System.Int32>>.Init(new Func<IntPtr,int,bool>(factory.Check_System_Comparison_int));
        TypeTraits<System.Func<System.Int32,System.Int32>>.Init(new Func<IntPtr,int,bool>(factory.Check_System_Func_int_int));
        TypeTraits<System.Predicate<SkillData>>.Init(new Func<IntPtr,int,bool>(factory.Check_System_Predicate_SkillData));
        TypeTraits<System.Action<SkillData>>.Init(new Func<IntPtr,int,bool>(factory.Check_System_Action_SkillData));
        TypeTraits<System.Comparison<SkillData>>.Init(new Func<IntPtr,int,bool>(factory.Check_System_Comparison_SkillData));
        TypeTraits<UnityEngine.Camera.CameraCallback>.Init(new Func<IntPtr,int,bool>(factory.Check_UnityEngine_Camera_CameraCallback));
        TypeTraits<UnityEngine.Application.LowMemoryCallback>.Init(new Func<IntPtr,int,bool>(factory.Check_UnityEngine_Application_LowMemoryCallback));
        TypeTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Init(new Func<IntPtr,int,bool>(factory.Check_UnityEngine_Application_AdvertisingIdentifierCallback));
        TypeTraits<UnityEngine.Application.LogCallback>.Init(new Func<IntPtr,int,bool>(factory.Check_UnityEngine_Application_LogCallback));
        TypeTraits<UnityEngine.AudioClip.PCMReaderCallback>.Init(new Func<IntPtr,int,bool>(factory.Check_UnityEngine_AudioClip_PCMReaderCallback));
        TypeTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Init(new Func<IntPtr,int,bool>(factory.Check_UnityEngine_AudioClip_PCMSetPositionCallback));
        TypeTraits<System.Action<UnityEngine.AsyncOperation>>.Init(new Func<IntPtr,int,bool>(factory.Check_System_Action_UnityEngine_AsyncOperation));

        // Push is set with a plain assignment, so each line replaces any handler previously stored
        // for that delegate type rather than adding to it.
        StackTraits<System.Action>.Push = factory.Push_System_Action;
        StackTraits<UnityEngine.Events.UnityAction>.Push = factory.Push_UnityEngine_Events_UnityAction;
        StackTraits<System.Predicate<System.Int32>>.Push = factory.Push_System_Predicate_int;
        StackTraits<System.Action<System.Int32>>.Push = factory.Push_System_Action_int;
        StackTraits<System.Comparison<System.Int32>>.Push = factory.Push_System_Comparison_int;
        StackTraits<System.Func<System.Int32,System.Int32>>.Push = factory.Push_System_Func_int_int;
        StackTraits<System.Predicate<SkillData>>.Push = factory.Push_System_Predicate_SkillData;
        StackTraits<System.Action<SkillData>>.Push = factory.Push_System_Action_SkillData;
        StackTraits<System.Comparison<SkillData>>.Push = factory.Push_System_Comparison_SkillData;
        StackTraits<UnityEngine.Camera.CameraCallback>.Push = factory.Push_UnityEngine_Camera_CameraCallback;
        StackTraits<UnityEngine.Application.LowMemoryCallback>.Push = factory.Push_UnityEngine_Application_LowMemoryCallback;
        StackTraits<UnityEngine.Application.AdvertisingIdentifierCallback>.Push = factory.Push_UnityEngine_Application_AdvertisingIdentifierCallback;
        StackTraits<UnityEngine.Application.LogCallback>.Push = factory.Push_UnityEngine_Application_LogCallback;
        StackTraits<UnityEngine.AudioClip.PCMReaderCallback>.Push = factory.Push_UnityEngine_AudioClip_PCMReaderCallback;
        StackTraits<UnityEngine.AudioClip.PCMSetPositionCallback>.Push = factory.Push_UnityEngine_AudioClip_PCMSetPositionCallback;
        StackTraits<System.Action<UnityEngine.AsyncOperation>>.Push = factory.Push_System_Action_UnityEngine_AsyncOperation;
    }

    /// <summary>
    /// Returns a delegate of type t that calls func without a self table. An unregistered t throws
    /// LuaException before func is examined, even when func is null. With a null func, the
    /// creator's no-op delegate is returned. It yields false or 0 where the delegate has a return
    /// value, and nothing is recorded in any LuaState.
    /// </summary>
    public static System.Delegate CreateDelegate(Type t, LuaFunction func = null)
    {
        DelegateCreate fn = null;

        if (!dict.TryGetValue(t, out fn)) 
        {
            throw new LuaException(string.Format("Delegate {0} not register", LuaMisc.GetTypeName(t)));
        }    

        if (func != null)
        {
            // The LuaState is taken from func itself, so the wrapper cache consulted is the one
            // belonging to the state that owns this function.
            LuaState state = func.GetLuaState();
            // Asks the state for a wrapper already recorded for func. AddLuaDelegate below records
            // wrappers on a miss.
            LuaDelegate target = state.GetLuaDelegate(func);

            if (target != null)
            {                
                // A hit builds a new delegate of type t over the stored wrapper and its stored
                // method. Repeated requests for the same func therefore share one wrapper object,
                // and RemoveDelegate relies on that when it compares Target objects. For wrappers
                // recorded by this overload, target.method is the Call method.
                return System.Delegate.CreateDelegate(t, target, target.method);
            }

            // flag false makes the creator bind the wrapper's Call method, so the Lua function
            // receives only the delegate's own arguments.
            Delegate obj = fn(func, null, false);
            // Target is the _Event wrapper the creator bound. Every such wrapper in this class
            // derives from LuaDelegate, so the cast yields a non-null value for all creators
            // registered here.
            target = obj.Target as LuaDelegate;
            // Recording the wrapper makes the next request for the same func take the cached
            // branch above instead of allocating another wrapper.
            state.AddLuaDelegate(target, func);                
            return obj;
        }

        return fn(null, null, false);
    }

    /// <summary>
    /// Same flow as the overload above, but the lookup and the recording both pass self, so the
    /// cache entry is tied to the func/self pair. Wrappers built here bind CallWithSelf, so the Lua
    /// function receives self before the delegate's own arguments.
    /// </summary>
    public static System.Delegate CreateDelegate(Type t, LuaFunction func, LuaTable self)
    {
		DelegateCreate fn = null;
		
		if (!dict.TryGetValue(t, out fn)) 
		{
			throw new LuaException(string.Format("Delegate {0} not register", LuaMisc.GetTypeName(t)));
		}        

        if (func != null)
        {
            LuaState state = func.GetLuaState();
            LuaDelegate target = state.GetLuaDelegate(func, self);
            
            if (target != null)
            {                
                // On a hit, target.method is the CallWithSelf method stored when this overload
                // first built the wrapper.
                return System.Delegate.CreateDelegate(t, target, target.method);
            }

            // flag true makes the creator use the two-argument wrapper constructor and bind
            // CallWithSelf.
            Delegate obj = fn(func, self, true);            
            target = obj.Target as LuaDelegate;
            state.AddLuaDelegate(target, func, self);
            return obj;
        }

        // With a null func, every creator returns its no-op delegate before examining flag, so
        // passing true here has no effect on the result.
        return fn(null, null, true);
    }

    /// <summary>
    /// Removes from obj the first invocation-list entry whose wrapper holds func, and sends func to
    /// the state's delayed disposal. Only one entry is removed per call. If the same func was added
    /// twice through the shared cached wrapper, one call leaves the second copy in obj. If nothing
    /// matches, obj comes back unchanged and nothing is disposed. Unlike the overload below, self
    /// is not disposed here. func and obj are both dereferenced at once, so neither may be null.
    /// </summary>
    public static Delegate RemoveDelegate(Delegate obj, LuaFunction func)
    {
        LuaState state = func.GetLuaState();
        // GetInvocationList returns an array snapshot, so reassigning obj inside the loop does not
        // disturb the iteration.
        Delegate[] ds = obj.GetInvocationList();
        
        for (int i = 0; i < ds.Length; i++)
        {
            // Entries whose Target is not a LuaDelegate, such as ordinary C# methods or the no-op
            // fallbacks, give null here and are skipped.
            LuaDelegate ld = ds[i].Target as LuaDelegate;

            if (ld != null && ld.func == func)
            {
                // Delegate.Remove returns a new delegate, or null when this was the last entry, so
                // callers must store the returned value in place of the one they passed.
                obj = Delegate.Remove(obj, ds[i]);
                // The function goes through the state's delayed disposal path instead of being
                // disposed on the spot.
                state.DelayDispose(ld.func);
                // Stopping after the first match ensures that at most one entry is removed and one
                // DelayDispose is queued per call.
                break;
            }
        }

        return obj;
    }

    /// <summary>
    /// Removes dg from obj. When dg is Lua-backed, the entry is found by comparing wrapper objects.
    /// This works because CreateDelegate returns delegates over the same cached wrapper for the
    /// same func (and self). A delegate built over a different wrapper, even one holding an equal
    /// func, does not match. The matched wrapper's func and self are both sent to DelayDispose.
    /// </summary>
    public static Delegate RemoveDelegate(Delegate obj, Delegate dg)
    {
        LuaDelegate src = dg.Target as LuaDelegate;
        
        // A delegate without a Lua wrapper has no Lua references to release, so standard removal
        // is all that is done.
        if (src == null)
        {
            obj = Delegate.Remove(obj, dg);
            return obj;
        }

        // The state is reached through dg's wrapper, so src.func must be non-null for this line to
        // succeed.
        LuaState state = src.func.GetLuaState();
        Delegate[] ds = obj.GetInvocationList();
        
        for (int i = 0; i < ds.Length; i++)
        {
            LuaDelegate dest = ds[i].Target as LuaDelegate;

            // Only wrapper identity decides the match; which of Call or CallWithSelf the entry is
            // bound to is not compared.
            if (dest != null && dest == src)
            {
                // As in the other overload, the caller must keep the returned delegate, which may
                // be null after removing the last entry.
                obj = Delegate.Remove(obj, ds[i]);
                state.DelayDispose(dest.func);
                // self is released as well, so wrappers created through the self overload of
                // CreateDelegate give up their table when removed this way.
                state.DelayDispose(dest.self);
                break;
            }
        }

        return obj;
    }

    /// <summary>
    /// Creator for System.Action and the pattern every creator below follows. A null func gives an
    /// empty lambda. Otherwise a new wrapper is built, and its Call or CallWithSelf is bound
    /// depending on flag. The bound MethodInfo is stored in obj.method so CreateDelegate can later
    /// rebuild an equivalent delegate from the cached wrapper.
    /// </summary>
    public System.Action System_Action(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            // This fallback's Target is not a LuaDelegate, so RemoveDelegate(obj, dg) handles it
            // like any plain C# delegate.
            System.Action system_action_temp0 = () => 
            {                
            }; 
            
            return system_action_temp0;
        }
        
        if (flag)
        {
            // The two-argument constructor is used only on this branch, which is what gives
            // CallWithSelf a self to push.
            System_Action_Event obj = new System_Action_Event(func, self);
            System.Action system_action_temp0 = new System.Action(obj.CallWithSelf);
            // Method can only be read after the delegate exists, so this assignment has to follow
            // the construction above. CreateDelegate later passes it to Delegate.CreateDelegate on
            // a cache hit.
            obj.method = system_action_temp0.Method;
            return system_action_temp0;
        }
        else
        {
            System_Action_Event obj = new System_Action_Event(func);
            System.Action system_action_temp0 = new System.Action(obj.Call);
            obj.method = system_action_temp0.Method;
            return system_action_temp0;
        }
    }

    /// <summary>
    /// Registered with TypeTraits in Register. Like every Check_ method here, it forwards its
    /// delegate's Type together with L and pos to TypeChecker.CheckDelegateType and returns that
    /// answer unchanged.
    /// </summary>
    private bool Check_System_Action(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action), L, pos);
    }

    /// <summary>
    /// Assigned to StackTraits in Register. Like every Push_ method here, it passes the typed
    /// delegate straight to ToLua.Push without inspecting it.
    /// </summary>
    private void Push_System_Action(System.IntPtr L, System.Action o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Same pattern as System_Action, applied to the parameterless UnityAction with its own wrapper
    /// class.
    /// </summary>
    public UnityEngine.Events.UnityAction UnityEngine_Events_UnityAction(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Events.UnityAction UnityEngine_Events_UnityAction_temp0 = () => 
            {                
            }; 
            
            return UnityEngine_Events_UnityAction_temp0;
        }
        
        if (flag)
        {
            UnityEngine_Events_UnityAction_Event obj = new UnityEngine_Events_UnityAction_Event(func, self);
            UnityEngine.Events.UnityAction UnityEngine_Events_UnityAction_temp0 = new UnityEngine.Events.UnityAction(obj.CallWithSelf);
            obj.method = UnityEngine_Events_UnityAction_temp0.Method;
            return UnityEngine_Events_UnityAction_temp0;
        }
        else
        {
            UnityEngine_Events_UnityAction_Event obj = new UnityEngine_Events_UnityAction_Event(func);
            UnityEngine.Events.UnityAction UnityEngine_Events_UnityAction_temp0 = new UnityEngine.Events.UnityAction(obj.Call);
            obj.method = UnityEngine_Events_UnityAction_temp0.Method;
            return UnityEngine_Events_UnityAction_temp0;
        }
    }

    private bool Check_UnityEngine_Events_UnityAction(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Events.UnityAction), L, pos);
    }

    private void Push_UnityEngine_Events_UnityAction(System.IntPtr L, UnityEngine.Events.UnityAction o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for Predicate&lt;int&gt;. The null-func fallback returns false for every value, so a
    /// filter built with it matches nothing.
    /// </summary>
    public System.Predicate<System.Int32> System_Predicate_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Predicate<System.Int32> System_Predicate_int_temp0 = (System.Int32 param0) => 
            {                
            return false;
            }; 
            
            return System_Predicate_int_temp0;
        }
        
        if (flag)
        {
            System_Predicate_int_Event obj = new System_Predicate_int_Event(func, self);
            // Binding CallWithSelf means each test of a value makes one Lua call with the table
            // followed by the int.
            System.Predicate<System.Int32> System_Predicate_int_temp0 = new System.Predicate<System.Int32>(obj.CallWithSelf);
            obj.method = System_Predicate_int_temp0.Method;
            return System_Predicate_int_temp0;
        }
        else
        {
            System_Predicate_int_Event obj = new System_Predicate_int_Event(func);
            System.Predicate<System.Int32> System_Predicate_int_temp0 = new System.Predicate<System.Int32>(obj.Call);
            obj.method = System_Predicate_int_temp0.Method;
            return System_Predicate_int_temp0;
        }
    }

    private bool Check_System_Predicate_int(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Predicate<System.Int32>), L, pos);
    }

    private void Push_System_Predicate_int(System.IntPtr L, System.Predicate<System.Int32> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for Action&lt;int&gt;. The fallback accepts the int and ignores it.
    /// </summary>
    public System.Action<System.Int32> System_Action_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Action<System.Int32> System_Action_int_temp0 = (System.Int32 param0) => 
            {                
            }; 
            
            return System_Action_int_temp0;
        }
        
        if (flag)
        {
            System_Action_int_Event obj = new System_Action_int_Event(func, self);
            System.Action<System.Int32> System_Action_int_temp0 = new System.Action<System.Int32>(obj.CallWithSelf);
            obj.method = System_Action_int_temp0.Method;
            return System_Action_int_temp0;
        }
        else
        {
            System_Action_int_Event obj = new System_Action_int_Event(func);
            System.Action<System.Int32> System_Action_int_temp0 = new System.Action<System.Int32>(obj.Call);
            obj.method = System_Action_int_temp0.Method;
            return System_Action_int_temp0;
        }
    }

    private bool Check_System_Action_int(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<System.Int32>), L, pos);
    }

    private void Push_System_Action_int(System.IntPtr L, System.Action<System.Int32> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for Comparison&lt;int&gt;. The null-func fallback returns 0 for every pair, meaning
    /// it treats all elements as equal.
    /// </summary>
    public System.Comparison<System.Int32> System_Comparison_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Comparison<System.Int32> System_Comparison_int_temp0 = (System.Int32 param0, System.Int32 param1) => 
            {                            
                return 0;
            }; 
            
            return System_Comparison_int_temp0;
        }
        
        if (flag)
        {
            System_Comparison_int_Event obj = new System_Comparison_int_Event(func, self);
            System.Comparison<System.Int32> System_Comparison_int_temp0 = new System.Comparison<System.Int32>(obj.CallWithSelf);
            obj.method = System_Comparison_int_temp0.Method;
            return System_Comparison_int_temp0;
        }
        else
        {
            System_Comparison_int_Event obj = new System_Comparison_int_Event(func);
            System.Comparison<System.Int32> System_Comparison_int_temp0 = new System.Comparison<System.Int32>(obj.Call);
            obj.method = System_Comparison_int_temp0.Method;
            return System_Comparison_int_temp0;
        }
    }

    private bool Check_System_Comparison_int(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Comparison<System.Int32>), L, pos);
    }

    private void Push_System_Comparison_int(System.IntPtr L, System.Comparison<System.Int32> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for Func&lt;int,int&gt;. The fallback maps every input to 0, so for example 7 gives
    /// 0 and -3 gives 0.
    /// </summary>
    public System.Func<System.Int32,System.Int32> System_Func_int_int(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Func<System.Int32,System.Int32> System_Func_int_int_temp0 = (System.Int32 param0) => 
            {                            
                return 0;
            }; 
            
            return System_Func_int_int_temp0;
        }
        
        if (flag)
        {
            System_Func_int_int_Event obj = new System_Func_int_int_Event(func, self);
            System.Func<System.Int32,System.Int32> System_Func_int_int_temp0 = new System.Func<System.Int32,System.Int32>(obj.CallWithSelf);
            obj.method = System_Func_int_int_temp0.Method;
            return System_Func_int_int_temp0;
        }
        else
        {
            System_Func_int_int_Event obj = new System_Func_int_int_Event(func);
            System.Func<System.Int32,System.Int32> System_Func_int_int_temp0 = new System.Func<System.Int32,System.Int32>(obj.Call);
            obj.method = System_Func_int_int_temp0.Method;
            return System_Func_int_int_temp0;
        }
    }

    private bool Check_System_Func_int_int(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Func<System.Int32,System.Int32>), L, pos);
    }

    private void Push_System_Func_int_int(System.IntPtr L, System.Func<System.Int32,System.Int32> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Same shape as the int predicate, for SkillData. The fallback returns false for any argument,
    /// including null.
    /// </summary>
    public System.Predicate<SkillData> System_Predicate_SkillData(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Predicate<SkillData> System_Predicate_SkillData_temp0 = (SkillData param0) => 
            {                
            return false;
            }; 
            
            return System_Predicate_SkillData_temp0;
        }
        
        if (flag)
        {
            System_Predicate_SkillData_Event obj = new System_Predicate_SkillData_Event(func, self);
            System.Predicate<SkillData> System_Predicate_SkillData_temp0 = new System.Predicate<SkillData>(obj.CallWithSelf);
            obj.method = System_Predicate_SkillData_temp0.Method;
            return System_Predicate_SkillData_temp0;
        }
        else
        {
            System_Predicate_SkillData_Event obj = new System_Predicate_SkillData_Event(func);
            System.Predicate<SkillData> System_Predicate_SkillData_temp0 = new System.Predicate<SkillData>(obj.Call);
            obj.method = System_Predicate_SkillData_temp0.Method;
            return System_Predicate_SkillData_temp0;
        }
    }

    private bool Check_System_Predicate_SkillData(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Predicate<SkillData>), L, pos);
    }

    private void Push_System_Predicate_SkillData(System.IntPtr L, System.Predicate<SkillData> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for Action&lt;SkillData&gt;. The fallback discards its argument.
    /// </summary>
    public System.Action<SkillData> System_Action_SkillData(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Action<SkillData> System_Action_SkillData_temp0 = (SkillData param0) => 
            {                
            }; 
            
            return System_Action_SkillData_temp0;
        }
        
        if (flag)
        {
            System_Action_SkillData_Event obj = new System_Action_SkillData_Event(func, self);
            System.Action<SkillData> System_Action_SkillData_temp0 = new System.Action<SkillData>(obj.CallWithSelf);
            obj.method = System_Action_SkillData_temp0.Method;
            return System_Action_SkillData_temp0;
        }
        else
        {
            System_Action_SkillData_Event obj = new System_Action_SkillData_Event(func);
            System.Action<SkillData> System_Action_SkillData_temp0 = new System.Action<SkillData>(obj.Call);
            obj.method = System_Action_SkillData_temp0.Method;
            return System_Action_SkillData_temp0;
        }
    }

    private bool Check_System_Action_SkillData(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<SkillData>), L, pos);
    }

    private void Push_System_Action_SkillData(System.IntPtr L, System.Action<SkillData> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for Comparison&lt;SkillData&gt;. As with the int version, the fallback returns 0 for
    /// every pair.
    /// </summary>
    public System.Comparison<SkillData> System_Comparison_SkillData(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Comparison<SkillData> System_Comparison_SkillData_temp0 = (SkillData param0, SkillData param1) => 
            {                            
                return 0;
            }; 
            
            return System_Comparison_SkillData_temp0;
        }
        
        if (flag)
        {
            System_Comparison_SkillData_Event obj = new System_Comparison_SkillData_Event(func, self);
            System.Comparison<SkillData> System_Comparison_SkillData_temp0 = new System.Comparison<SkillData>(obj.CallWithSelf);
            obj.method = System_Comparison_SkillData_temp0.Method;
            return System_Comparison_SkillData_temp0;
        }
        else
        {
            System_Comparison_SkillData_Event obj = new System_Comparison_SkillData_Event(func);
            System.Comparison<SkillData> System_Comparison_SkillData_temp0 = new System.Comparison<SkillData>(obj.Call);
            obj.method = System_Comparison_SkillData_temp0.Method;
            return System_Comparison_SkillData_temp0;
        }
    }

    private bool Check_System_Comparison_SkillData(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Comparison<SkillData>), L, pos);
    }

    private void Push_System_Comparison_SkillData(System.IntPtr L, System.Comparison<SkillData> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for Camera.CameraCallback. The fallback ignores the Camera it receives.
    /// </summary>
    public UnityEngine.Camera.CameraCallback UnityEngine_Camera_CameraCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Camera.CameraCallback UnityEngine_Camera_CameraCallback_temp0 = (UnityEngine.Camera param0) => 
            {                
            }; 
            
            return UnityEngine_Camera_CameraCallback_temp0;
        }
        
        if (flag)
        {
            UnityEngine_Camera_CameraCallback_Event obj = new UnityEngine_Camera_CameraCallback_Event(func, self);
            UnityEngine.Camera.CameraCallback UnityEngine_Camera_CameraCallback_temp0 = new UnityEngine.Camera.CameraCallback(obj.CallWithSelf);
            obj.method = UnityEngine_Camera_CameraCallback_temp0.Method;
            return UnityEngine_Camera_CameraCallback_temp0;
        }
        else
        {
            UnityEngine_Camera_CameraCallback_Event obj = new UnityEngine_Camera_CameraCallback_Event(func);
            UnityEngine.Camera.CameraCallback UnityEngine_Camera_CameraCallback_temp0 = new UnityEngine.Camera.CameraCallback(obj.Call);
            obj.method = UnityEngine_Camera_CameraCallback_temp0.Method;
            return UnityEngine_Camera_CameraCallback_temp0;
        }
    }

    private bool Check_UnityEngine_Camera_CameraCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Camera.CameraCallback), L, pos);
    }

    private void Push_UnityEngine_Camera_CameraCallback(System.IntPtr L, UnityEngine.Camera.CameraCallback o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for the parameterless Application.LowMemoryCallback, following the System_Action
    /// shape.
    /// </summary>
    public UnityEngine.Application.LowMemoryCallback UnityEngine_Application_LowMemoryCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Application.LowMemoryCallback UnityEngine_Application_LowMemoryCallback_temp0 = () => 
            {                
            }; 
            
            return UnityEngine_Application_LowMemoryCallback_temp0;
        }
        
        if (flag)
        {
            UnityEngine_Application_LowMemoryCallback_Event obj = new UnityEngine_Application_LowMemoryCallback_Event(func, self);
            UnityEngine.Application.LowMemoryCallback UnityEngine_Application_LowMemoryCallback_temp0 = new UnityEngine.Application.LowMemoryCallback(obj.CallWithSelf);
            obj.method = UnityEngine_Application_LowMemoryCallback_temp0.Method;
            return UnityEngine_Application_LowMemoryCallback_temp0;
        }
        else
        {
            UnityEngine_Application_LowMemoryCallback_Event obj = new UnityEngine_Application_LowMemoryCallback_Event(func);
            UnityEngine.Application.LowMemoryCallback UnityEngine_Application_LowMemoryCallback_temp0 = new UnityEngine.Application.LowMemoryCallback(obj.Call);
            obj.method = UnityEngine_Application_LowMemoryCallback_temp0.Method;
            return UnityEngine_Application_LowMemoryCallback_temp0;
        }
    }

    private bool Check_UnityEngine_Application_LowMemoryCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.LowMemoryCallback), L, pos);
    }

    private void Push_UnityEngine_Application_LowMemoryCallback(System.IntPtr L, UnityEngine.Application.LowMemoryCallback o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for Application.AdvertisingIdentifierCallback. The fallback takes the string, bool
    /// and string arguments and discards all three.
    /// </summary>
    public UnityEngine.Application.AdvertisingIdentifierCallback UnityEngine_Application_AdvertisingIdentifierCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Application.AdvertisingIdentifierCallback UnityEngine_Application_AdvertisingIdentifierCallback_temp0 = (System.String param0, System.Boolean param1, System.String param2) => 
            {                            
            }; 
            
            return UnityEngine_Application_AdvertisingIdentifierCallback_temp0;
        }
        
        if (flag)
        {
            UnityEngine_Application_AdvertisingIdentifierCallback_Event obj = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func, self);
            UnityEngine.Application.AdvertisingIdentifierCallback UnityEngine_Application_AdvertisingIdentifierCallback_temp0 = new UnityEngine.Application.AdvertisingIdentifierCallback(obj.CallWithSelf);
            obj.method = UnityEngine_Application_AdvertisingIdentifierCallback_temp0.Method;
            return UnityEngine_Application_AdvertisingIdentifierCallback_temp0;
        }
        else
        {
            UnityEngine_Application_AdvertisingIdentifierCallback_Event obj = new UnityEngine_Application_AdvertisingIdentifierCallback_Event(func);
            UnityEngine.Application.AdvertisingIdentifierCallback UnityEngine_Application_AdvertisingIdentifierCallback_temp0 = new UnityEngine.Application.AdvertisingIdentifierCallback(obj.Call);
            obj.method = UnityEngine_Application_AdvertisingIdentifierCallback_temp0.Method;
            return UnityEngine_Application_AdvertisingIdentifierCallback_temp0;
        }
    }

    private bool Check_UnityEngine_Application_AdvertisingIdentifierCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.AdvertisingIdentifierCallback), L, pos);
    }

    private void Push_UnityEngine_Application_AdvertisingIdentifierCallback(System.IntPtr L, UnityEngine.Application.AdvertisingIdentifierCallback o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for Application.LogCallback. The fallback discards the two strings and the LogType.
    /// </summary>
    public UnityEngine.Application.LogCallback UnityEngine_Application_LogCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.Application.LogCallback UnityEngine_Application_LogCallback_temp0 = (System.String param0, System.String param1, UnityEngine.LogType param2) => 
            {                                        
            }; 
            
            return UnityEngine_Application_LogCallback_temp0;
        }
        
        if (flag)
        {
            UnityEngine_Application_LogCallback_Event obj = new UnityEngine_Application_LogCallback_Event(func, self);
            UnityEngine.Application.LogCallback UnityEngine_Application_LogCallback_temp0 = new UnityEngine.Application.LogCallback(obj.CallWithSelf);
            obj.method = UnityEngine_Application_LogCallback_temp0.Method;
            return UnityEngine_Application_LogCallback_temp0;
        }
        else
        {
            UnityEngine_Application_LogCallback_Event obj = new UnityEngine_Application_LogCallback_Event(func);
            UnityEngine.Application.LogCallback UnityEngine_Application_LogCallback_temp0 = new UnityEngine.Application.LogCallback(obj.Call);
            obj.method = UnityEngine_Application_LogCallback_temp0.Method;
            return UnityEngine_Application_LogCallback_temp0;
        }
    }

    private bool Check_UnityEngine_Application_LogCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.Application.LogCallback), L, pos);
    }

    private void Push_UnityEngine_Application_LogCallback(System.IntPtr L, UnityEngine.Application.LogCallback o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for AudioClip.PCMReaderCallback. The fallback leaves the float array it receives
    /// untouched.
    /// </summary>
    public UnityEngine.AudioClip.PCMReaderCallback UnityEngine_AudioClip_PCMReaderCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.AudioClip.PCMReaderCallback UnityEngine_AudioClip_PCMReaderCallback_temp0 = (System.Single[] param0) => 
            {                
            }; 
            
            return UnityEngine_AudioClip_PCMReaderCallback_temp0;
        }
        
        if (flag)
        {
            UnityEngine_AudioClip_PCMReaderCallback_Event obj = new UnityEngine_AudioClip_PCMReaderCallback_Event(func, self);
            UnityEngine.AudioClip.PCMReaderCallback UnityEngine_AudioClip_PCMReaderCallback_temp0 = new UnityEngine.AudioClip.PCMReaderCallback(obj.CallWithSelf);
            obj.method = UnityEngine_AudioClip_PCMReaderCallback_temp0.Method;
            return UnityEngine_AudioClip_PCMReaderCallback_temp0;
        }
        else
        {
            UnityEngine_AudioClip_PCMReaderCallback_Event obj = new UnityEngine_AudioClip_PCMReaderCallback_Event(func);
            UnityEngine.AudioClip.PCMReaderCallback UnityEngine_AudioClip_PCMReaderCallback_temp0 = new UnityEngine.AudioClip.PCMReaderCallback(obj.Call);
            obj.method = UnityEngine_AudioClip_PCMReaderCallback_temp0.Method;
            return UnityEngine_AudioClip_PCMReaderCallback_temp0;
        }
    }

    private bool Check_UnityEngine_AudioClip_PCMReaderCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.AudioClip.PCMReaderCallback), L, pos);
    }

    private void Push_UnityEngine_AudioClip_PCMReaderCallback(System.IntPtr L, UnityEngine.AudioClip.PCMReaderCallback o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for AudioClip.PCMSetPositionCallback. The fallback ignores the int position.
    /// </summary>
    public UnityEngine.AudioClip.PCMSetPositionCallback UnityEngine_AudioClip_PCMSetPositionCallback(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            UnityEngine.AudioClip.PCMSetPositionCallback UnityEngine_AudioClip_PCMSetPositionCallback_temp0 = (System.Int32 param0) => 
            {                
            }; 
            
            return UnityEngine_AudioClip_PCMSetPositionCallback_temp0;
        }
        
        if (flag)
        {
            UnityEngine_AudioClip_PCMSetPositionCallback_Event obj = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func, self);
            UnityEngine.AudioClip.PCMSetPositionCallback UnityEngine_AudioClip_PCMSetPositionCallback_temp0 = new UnityEngine.AudioClip.PCMSetPositionCallback(obj.CallWithSelf);
            obj.method = UnityEngine_AudioClip_PCMSetPositionCallback_temp0.Method;
            return UnityEngine_AudioClip_PCMSetPositionCallback_temp0;
        }
        else
        {
            UnityEngine_AudioClip_PCMSetPositionCallback_Event obj = new UnityEngine_AudioClip_PCMSetPositionCallback_Event(func);
            UnityEngine.AudioClip.PCMSetPositionCallback UnityEngine_AudioClip_PCMSetPositionCallback_temp0 = new UnityEngine.AudioClip.PCMSetPositionCallback(obj.Call);
            obj.method = UnityEngine_AudioClip_PCMSetPositionCallback_temp0.Method;
            return UnityEngine_AudioClip_PCMSetPositionCallback_temp0;
        }
    }

    private bool Check_UnityEngine_AudioClip_PCMSetPositionCallback(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(UnityEngine.AudioClip.PCMSetPositionCallback), L, pos);
    }

    private void Push_UnityEngine_AudioClip_PCMSetPositionCallback(System.IntPtr L, UnityEngine.AudioClip.PCMSetPositionCallback o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Creator for Action&lt;AsyncOperation&gt;. The fallback discards the operation it receives.
    /// </summary>
    public System.Action<UnityEngine.AsyncOperation> System_Action_UnityEngine_AsyncOperation(LuaFunction func, LuaTable self, bool flag)
    {
        if (func == null)
        {
            System.Action<UnityEngine.AsyncOperation> System_Action_UnityEngine_AsyncOperation_temp0 = (UnityEngine.AsyncOperation param0) => 
            {                
            }; 
            
            return System_Action_UnityEngine_AsyncOperation_temp0;
        }
        
        if (flag)
        {
            System_Action_UnityEngine_AsyncOperation_Event obj = new System_Action_UnityEngine_AsyncOperation_Event(func, self);
            System.Action<UnityEngine.AsyncOperation> System_Action_UnityEngine_AsyncOperation_temp0 = new System.Action<UnityEngine.AsyncOperation>(obj.CallWithSelf);
            obj.method = System_Action_UnityEngine_AsyncOperation_temp0.Method;
            return System_Action_UnityEngine_AsyncOperation_temp0;
        }
        else
        {
            System_Action_UnityEngine_AsyncOperation_Event obj = new System_Action_UnityEngine_AsyncOperation_Event(func);
            System.Action<UnityEngine.AsyncOperation> System_Action_UnityEngine_AsyncOperation_temp0 = new System.Action<UnityEngine.AsyncOperation>(obj.Call);
            obj.method = System_Action_UnityEngine_AsyncOperation_temp0.Method;
            return System_Action_UnityEngine_AsyncOperation_temp0;
        }
    }

    /// <summary>
    /// Forwards to TypeChecker.CheckDelegateType with typeof(Action&lt;AsyncOperation&gt;), like
    /// the checkers above.
    /// </summary>
    private bool Check_System_Action_UnityEngine_AsyncOperation(System.IntPtr L, int pos)
    {
        return TypeChecker.CheckDelegateType(typeof(System.Action<UnityEngine.AsyncOperation>), L, pos);
    }

    private void Push_System_Action_UnityEngine_AsyncOperation(System.IntPtr L, System.Action<UnityEngine.AsyncOperation> o)
    {
        ToLua.Push(L, o);
    }

    /// <summary>
    /// Wrapper behind System.Action delegates. func and self are not declared here, so they come
    /// from the LuaDelegate base, which the two constructors pass them to.
    /// </summary>
    private class System_Action_Event : LuaDelegate
    {
        public System_Action_Event(LuaFunction func) : base(func) { }

        public System_Action_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            // Parameterless calls use func.Call() directly rather than the
            // BeginPCall/PCall/EndPCall sequence used wherever self or arguments must be pushed.
            func.Call();
        }

        public void CallWithSelf()
        {            
            // Pushing self first makes the table the Lua function's first parameter, which is how
            // a function defined with colon syntax receives self.
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    /// <summary>
    /// Wrapper behind UnityAction delegates, with the same two call paths as the System.Action
    /// wrapper.
    /// </summary>
    private class UnityEngine_Events_UnityAction_Event : LuaDelegate
    {
        public UnityEngine_Events_UnityAction_Event(LuaFunction func) : base(func) { }

        public UnityEngine_Events_UnityAction_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            func.Call();
        }

        public void CallWithSelf()
        {            
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    private class System_Predicate_int_Event : LuaDelegate
    {
        public System_Predicate_int_Event(LuaFunction func) : base(func) { }

        public System_Predicate_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        /// <summary>
        /// Pushes the int, runs the call, then reads the result with CheckBoolean. That read sits
        /// between PCall and EndPCall, the order every returning wrapper in this class keeps.
        /// </summary>
        public System.Boolean Call(System.Int32 param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();            
            System.Boolean ret = func.CheckBoolean();
            func.EndPCall();
            return ret;        
        }

        /// <summary>
        /// The same as Call except that self is pushed first, so Lua sees (self, param0).
        /// </summary>
        public System.Boolean CallWithSelf(System.Int32 param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();            
            System.Boolean ret = func.CheckBoolean();
            func.EndPCall();
            return ret;        
        }
    }

    private class System_Action_int_Event : LuaDelegate
    {
        public System_Action_int_Event(LuaFunction func) : base(func) { }

        public System_Action_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        /// <summary>
        /// No result is read, so nothing happens between PCall and EndPCall.
        /// </summary>
        public void Call(System.Int32 param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();
            func.EndPCall();            
        }

        public void CallWithSelf(System.Int32 param0)
        {            
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    private class System_Comparison_int_Event : LuaDelegate
    {
        public System_Comparison_int_Event(LuaFunction func) : base(func) { }

        public System_Comparison_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        /// <summary>
        /// Arguments are pushed in parameter order, so Lua receives (param0, param1) and its
        /// numeric result becomes the comparison value.
        /// </summary>
        public System.Int32 Call(System.Int32 param0, System.Int32 param1)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.PCall();            
            // The number is cast to Int32, which truncates toward zero. A Lua result of -1.5
            // becomes -1 and 0.9 becomes 0, so a Lua comparer that returns small fractions can
            // collapse to "equal".
            System.Int32 ret = (System.Int32)func.CheckNumber();
            func.EndPCall();
            return ret;        
        }

        public System.Int32 CallWithSelf(System.Int32 param0, System.Int32 param1)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.Push(param1);
            func.PCall();            
            // Same truncating cast as in Call; Lua sees (self, param0, param1).
            System.Int32 ret = (System.Int32)func.CheckNumber();
            func.EndPCall();
            return ret;        
        }
    }

    private class System_Func_int_int_Event : LuaDelegate
    {
        public System_Func_int_int_Event(LuaFunction func) : base(func) { }

        public System_Func_int_int_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public System.Int32 Call(System.Int32 param0)
        {
            func.BeginPCall();
            func.Push(param0);
            func.PCall();            
            // Truncating cast again: a Lua result of 3.99 yields 3, and -2.5 yields -2.
            System.Int32 ret = (System.Int32)func.CheckNumber();
            func.EndPCall();
            return ret;        
        }

        public System.Int32 CallWithSelf(System.Int32 param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.Push(param0);
            func.PCall();            
            System.Int32 ret = (System.Int32)func.CheckNumber();
            func.EndPCall();
            return ret;        
        }
    }

    /// <summary>
    /// Wrapper for Predicate&lt;SkillData&gt;. The structure matches the int predicate, but the
    /// argument is pushed as an object.
    /// </summary>
    private class System_Predicate_SkillData_Event : LuaDelegate
    {
        public System_Predicate_SkillData_Event(LuaFunction func) : base(func) { }

        public System_Predicate_SkillData_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public System.Boolean Call(SkillData param0)
        {
            func.BeginPCall();
            // SkillData goes through PushObject, not the typed Push overloads used here for ints,
            // strings, booleans, enums and arrays.
            func.PushObject(param0);
            func.PCall();            
            System.Boolean ret = func.CheckBoolean();
            func.EndPCall();
            return ret;        
        }

        public System.Boolean CallWithSelf(SkillData param0)
        {
            func.BeginPCall();
            func.Push(self);
            func.PushObject(param0);
            func.PCall();            
            System.Boolean ret = func.CheckBoolean();
            func.EndPCall();
            return ret;        
        }
    }

    private class System_Action_SkillData_Event : LuaDelegate
    {
        public System_Action_SkillData_Event(LuaFunction func) : base(func) { }

        public System_Action_SkillData_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(SkillData param0)
        {
            func.BeginPCall();
            // Same object push as the predicate wrapper; the void delegate reads no result.
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();            
        }

        public void CallWithSelf(SkillData param0)
        {            
            func.BeginPCall();
            func.Push(self);
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    private class System_Comparison_SkillData_Event : LuaDelegate
    {
        public System_Comparison_SkillData_Event(LuaFunction func) : base(func) { }

        public System_Comparison_SkillData_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public System.Int32 Call(SkillData param0, SkillData param1)
        {
            func.BeginPCall();
            // Both SkillData arguments are pushed as objects, in order, before the call.
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();            
            System.Int32 ret = (System.Int32)func.CheckNumber();
            func.EndPCall();
            return ret;        
        }

        public System.Int32 CallWithSelf(SkillData param0, SkillData param1)
        {
            func.BeginPCall();
            func.Push(self);
            func.PushObject(param0);
            func.PushObject(param1);
            func.PCall();            
            // The result is cast to Int32, truncating any fraction, just as in the int comparison
            // wrapper.
            System.Int32 ret = (System.Int32)func.CheckNumber();
            func.EndPCall();
            return ret;        
        }
    }

    private class UnityEngine_Camera_CameraCallback_Event : LuaDelegate
    {
        public UnityEngine_Camera_CameraCallback_Event(LuaFunction func) : base(func) { }

        public UnityEngine_Camera_CameraCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.Camera param0)
        {
            func.BeginPCall();
            // Camera is pushed through PushSealed<Camera>, a different path from the PushObject
            // used for SkillData and AsyncOperation.
            func.PushSealed<UnityEngine.Camera>(param0);
            func.PCall();
            func.EndPCall();            
        }

        public void CallWithSelf(UnityEngine.Camera param0)
        {            
            func.BeginPCall();
            func.Push(self);
            // self goes first, then the Camera, so Lua sees (self, camera).
            func.PushSealed<UnityEngine.Camera>(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    private class UnityEngine_Application_LowMemoryCallback_Event : LuaDelegate
    {
        public UnityEngine_Application_LowMemoryCallback_Event(LuaFunction func) : base(func) { }

        public UnityEngine_Application_LowMemoryCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call()
        {
            // Like the System.Action wrapper, the parameterless case calls func.Call() directly.
            func.Call();
        }

        public void CallWithSelf()
        {            
            // Needs the explicit BeginPCall/PCall/EndPCall sequence only because self has to be
            // pushed.
            func.BeginPCall();
            func.Push(self);
            func.PCall();
            func.EndPCall();
        }
    }

    private class UnityEngine_Application_AdvertisingIdentifierCallback_Event : LuaDelegate
    {
        public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaFunction func) : base(func) { }

        public UnityEngine_Application_AdvertisingIdentifierCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(System.String param0, System.Boolean param1, System.String param2)
        {
            // The three arguments are pushed in the order string, bool, string, and no result is
            // read.
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();            
        }

        public void CallWithSelf(System.String param0, System.Boolean param1, System.String param2)
        {            
            func.BeginPCall();
            // self precedes the three callback arguments, so the Lua function takes four
            // parameters.
            func.Push(self);
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    private class UnityEngine_Application_LogCallback_Event : LuaDelegate
    {
        public UnityEngine_Application_LogCallback_Event(LuaFunction func) : base(func) { }

        public UnityEngine_Application_LogCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(System.String param0, System.String param1, UnityEngine.LogType param2)
        {
            func.BeginPCall();
            func.Push(param0);
            func.Push(param1);
            // The LogType enum value goes through func.Push like the two strings before it.
            func.Push(param2);
            func.PCall();
            func.EndPCall();            
        }

        public void CallWithSelf(System.String param0, System.String param1, UnityEngine.LogType param2)
        {            
            func.BeginPCall();
            // Lua sees (self, param0, param1, param2) on this path.
            func.Push(self);
            func.Push(param0);
            func.Push(param1);
            func.Push(param2);
            func.PCall();
            func.EndPCall();
        }
    }

    private class UnityEngine_AudioClip_PCMReaderCallback_Event : LuaDelegate
    {
        public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaFunction func) : base(func) { }

        public UnityEngine_AudioClip_PCMReaderCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(System.Single[] param0)
        {
            func.BeginPCall();
            // The float array is pushed as a single argument, and nothing is read back after
            // PCall.
            func.Push(param0);
            func.PCall();
            func.EndPCall();            
        }

        public void CallWithSelf(System.Single[] param0)
        {            
            func.BeginPCall();
            func.Push(self);
            // self is pushed ahead of the array, so Lua receives two arguments here.
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    private class UnityEngine_AudioClip_PCMSetPositionCallback_Event : LuaDelegate
    {
        public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaFunction func) : base(func) { }

        public UnityEngine_AudioClip_PCMSetPositionCallback_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(System.Int32 param0)
        {
            func.BeginPCall();
            // The position is pushed as an int, and no result is read.
            func.Push(param0);
            func.PCall();
            func.EndPCall();            
        }

        public void CallWithSelf(System.Int32 param0)
        {            
            func.BeginPCall();
            func.Push(self);
            // Same as Call with self pushed first.
            func.Push(param0);
            func.PCall();
            func.EndPCall();
        }
    }

    private class System_Action_UnityEngine_AsyncOperation_Event : LuaDelegate
    {
        public System_Action_UnityEngine_AsyncOperation_Event(LuaFunction func) : base(func) { }

        public System_Action_UnityEngine_AsyncOperation_Event(LuaFunction func, LuaTable self) : base(func, self) { }

        public void Call(UnityEngine.AsyncOperation param0)
        {
            func.BeginPCall();
            // AsyncOperation is pushed with PushObject, the same path used for SkillData.
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();            
        }

        public void CallWithSelf(UnityEngine.AsyncOperation param0)
        {            
            func.BeginPCall();
            func.Push(self);
            // self comes before the operation, so Lua sees (self, operation).
            func.PushObject(param0);
            func.PCall();
            func.EndPCall();
        }
    }
}
