/*
 * Gives a MonoBehaviour subclass one shared instance. Each Awake stores its instance; if none
 * exists yet, the first read of Instance creates a new GameObject named after the type. The loader
 * built on it loads the Resources asset at prebat/ plus the argument's ToString, so an enum member
 * maps to its name.
 */
using System;
using UnityEngine;

public class LoadResourcesMgr : MonoSingleton<LoadResourcesMgr>
{
    /// <summary>
    /// 根据枚举加载资源，用于加载资源
    /// </summary>
    public T LoadObject<T>(object enumName) where T : UnityEngine.Object
    {

        return Resources.Load<T>("prebat/" + enumName.ToString());
    }
}

public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
{
    private static T instance;

    public static T Instance
    {
        get
        {
            // AddComponent runs Awake, which stores the same component, so both paths leave one
            // value.
            if (instance == null)
            {
                GameObject go = new GameObject(typeof(T).Name);
                instance = go.AddComponent<T>();
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        instance = this as T;
    }
}
