using System;
using UnityEngine;

/// <summary>
/// JsonUtility takes no bare array, so the array is wrapped in an object.
/// </summary>
public static class JsonHelper
{
    [Serializable]
    class Wrapper<T>
    {
        public T[] Items;
    }

    public static string ToJson<T>(T[] array)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = array;
        return JsonUtility.ToJson(wrapper);
    }

    public static T[] FromJson<T>(string json)
    {
        return JsonUtility.FromJson<Wrapper<T>>(json).Items;
    }
}
