using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Inactive copies of a template, made beside it, handed out and taken back.
/// </summary>
public class ObjectPool<T> where T : Component
{
    private T template;
    private List<T> free = new List<T>();

    public ObjectPool(T template, int count)
    {
        this.template = template;
        for (int i = 0; i < count; i++)
        {
            free.Add(Create());
        }
    }

    private T Create()
    {
        GameObject go = GameObject.Instantiate(template.gameObject);
        go.transform.parent = template.transform.parent;
        go.SetActive(false);
        return go.GetComponent<T>();
    }

    /// <summary>
    /// A free copy, still inactive; a new one when none is free.
    /// </summary>
    public T GetOne()
    {
        if (free.Count == 0)
        {
            return Create();
        }
        T one = free[free.Count - 1];
        free.RemoveAt(free.Count - 1);
        return one;
    }

    public void RecycleObject(GameObject go)
    {
        go.SetActive(false);
        T one = go.GetComponent<T>();
        if (!free.Contains(one))
        {
            free.Add(one);
        }
    }
}
