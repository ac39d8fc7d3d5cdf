// Stand-in for Unity's Resources.Load of prefabs: builds the view in Resources/PATH.prefab beside
// the binary, in the plain form that README.md describes, with blank placeholders for the art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static Dictionary<string, GameObject> loaded = new Dictionary<string, GameObject>();

        /// <summary>
        /// The view as an asset (no Awake or Update until it is instantiated); null when there is
        /// none.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            if (!loaded.ContainsKey(path))
            {
                string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab");
                // The prefab is built from a text file beside the binary. Unity loads the asset
                // that was serialized into the build's Resources folders.
                loaded[path] = File.Exists(file) ? Build(path, File.ReadAllLines(file)) : null;
            }
            return loaded[path] as T;
        }

        static GameObject Build(string name, string[] lines)
        {
            Engine.loadingAsset = true;
            var root = new GameObject(name);
            string[][] rows = lines.Where(l => l.Trim() != "").Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToArray();
            foreach (string word in rows[0])
            {
                Add(root, Named(word));
            }
            foreach (string[] row in rows.Skip(1))
            {
                string[] path = row[0].Split('/');
                if (int.TryParse(row[1], out int size))
                {
                    foreach (GameObject g in Resolve(root, path.Take(path.Length - 1)))
                    {
                        Size(g, path.Last(), size);
                    }
                    continue;
                }
                foreach (GameObject g in Resolve(root, path))
                {
                    foreach (string word in row.Skip(1))
                    {
                        if (word == "inactive")
                        {
                            g.SetActive(false);
                        }
                        else if (word.StartsWith("in:"))
                        {
                            g.transform.Attach(Resolve(root, word.Substring(3).Split('/')).First().transform);
                        }
                        else
                        {
                            Add(g, Named(word));
                        }
                    }
                }
            }
            Engine.loadingAsset = false;
            return root;
        }

        /// <summary>
        /// The objects that the field path leads to; through an array, every element's object.
        /// </summary>
        static IEnumerable<GameObject> Resolve(GameObject root, IEnumerable<string> path)
        {
            IEnumerable<GameObject> at = new[] { root };
            foreach (string field in path)
            {
                at = at.SelectMany(g => g.components.Select(c => c.GetType().GetField(field)?.GetValue(c)).Where(v => v != null).Take(1))
                    .SelectMany(v => v is Array a ? a.Cast<Object>() : new[] { (Object)v })
                    .Select(o => o as GameObject ?? ((Component)o).gameObject).ToList();
            }
            return at;
        }

        static void Size(GameObject g, string field, int size)
        {
            Component c = g.components.First(k => k.GetType().GetField(field) != null);
            FieldInfo f = c.GetType().GetField(field);
            Array array = Array.CreateInstance(f.FieldType.GetElementType(), size);
            for (int i = 0; i < size; i++)
            {
                array.SetValue(Make(g, field + i, f.FieldType.GetElementType()), i);
            }
            f.SetValue(c, array);
        }

        static Type Named(string typeName)
        {
            return typeof(Resources).Assembly.GetTypes().First(t => t.Name == typeName && typeof(Component).IsAssignableFrom(t));
        }

        static Component Add(GameObject g, Type type)
        {
            Component c = g.AddComponent(type);
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                // Every public field of a Unity object type that is still null gets an array with
                // no elements, the nearest matching component or a new placeholder. In Unity, a
                // loaded prefab keeps whatever references it was saved with, null included.
                if (f.GetValue(c) != null)
                {
                    continue;
                }
                if (f.FieldType.IsArray && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType()))
                {
                    f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                }
                else if (typeof(Component).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(c, Nearest(g, f.FieldType) ?? Make(g, f.Name, f.FieldType));
                }
                else if (typeof(Object).IsAssignableFrom(f.FieldType))
                {
                    f.SetValue(c, Make(g, f.Name, f.FieldType));
                }
            }
            return c;
        }

        static Component Nearest(GameObject g, Type type)
        {
            for (Transform t = g.transform; t != null; t = t.parent)
            {
                Component c = t.gameObject.components.FirstOrDefault(type.IsInstanceOfType);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>
        /// A new child named after the field, holding a component of its type, or a blank asset.
        /// </summary>
        static Object Make(GameObject parent, string name, Type type)
        {
            if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
            {
                var asset = (Object)Activator.CreateInstance(type);
                asset.name = name;
                return asset;
            }
            var child = new GameObject(name);
            child.transform.Attach(parent.transform);
            return type == typeof(GameObject) ? child : Add(child, type);
        }
    }
}

