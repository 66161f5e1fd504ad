/*
 * Keeps key-value pairs in two parallel lists that Unity can serialize, so a key's index in keys
 * is also its value's index in values. Set appends a new key or overwrites the value in place.
 * Remove drops both entries at one index. Every lookup scans the list with Contains and IndexOf.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class SerializedDictionary<Key, Value>
{    
    [SerializeField]
    private List<Key> keys = new List<Key>();
    
    [SerializeField]
    private List<Value> values = new List<Value>();


    public int Count
    {
        get { return keys.Count; }
    }

    public void Remove(Key key)
    {
        if(!keys.Contains(key)){
            return;
        }
        
        // Removing from both lists at the same index keeps them aligned. Removing from only one
        // would shift every later value onto the wrong key.
        int index = keys.IndexOf(key);
        keys.RemoveAt(index);
        values.RemoveAt(index);
    }

    public bool TryGetValue(Key key, out Value value)
    {
        // We're running in unity editor so we need to check and see if the copy constructor worked.
        // If its been hung on to we need to clear it.
        if(keys.Count != values.Count)
        {
            keys.Clear();
            values.Clear();

            value = default(Value);

            return false;
        }

        if(!keys.Contains(key))
        {
            value = default(Value);
            return false;
        }

        int keyIndex = keys.IndexOf(key);
        value = values[keyIndex];

        return true;
    }

    
    /// <summary>
    /// Returns default(Value) for a missing key, so a stored default value cannot be told apart
    /// from a missing one; TryGetValue can tell them apart.
    /// </summary>
    public Value Get(Key key)
    {
        if(!keys.Contains(key)) {
            return default(Value);
        }
        
        int keyIndex = keys.IndexOf(key);
        return values[keyIndex];
    }
    
    public void Set(Key key, Value value)
    {
        if(!keys.Contains(key)){
            keys.Add(key);
            values.Add(value);
            return;
        }
        
        int keyIndex = keys.IndexOf(key);
        values[keyIndex] = value;
    }
}
