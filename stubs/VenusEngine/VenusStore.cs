// Stand-in for the native Venus engine's scene database: what the project's code hands the engine
// (scene entries with their names, types, parents and flags; layers; records such as viewpoints,
// attributes, notes and lights) is kept here, so that what is read back is what was written.
// Nothing is drawn. Entity ids start at 1 and are never reused; -1 is the engine's "none".
using System.Collections.Generic;

namespace VenusEngine
{
    /// <summary>One scene entry (space, group, model, geometry ...).</summary>
    internal sealed class Entity
    {
        internal int Id;
        internal int Parent = -1;
        internal readonly List<int> Children = new List<int>();
        internal string Name = "";
        internal int Type;
        internal int Major;
        internal int Minor;
        internal bool Show = true;
        internal readonly Dictionary<string, object> Props = new Dictionary<string, object>();
    }

    internal static class VenusStore
    {
        private static readonly Dictionary<int, Entity> entities = new Dictionary<int, Entity>();
        private static readonly Dictionary<string, object> records = new Dictionary<string, object>();
        private static int nextId = 1;

        /// <summary>Adds an entry under parent (-1: a root) and returns its id.</summary>
        internal static int Create(int parent, int type, int major, int minor, string name)
        {
            Entity e = new Entity { Id = nextId++, Parent = parent, Type = type, Major = major, Minor = minor, Name = name ?? "" };
            entities[e.Id] = e;
            Entity p;
            if (entities.TryGetValue(parent, out p))
            {
                p.Children.Add(e.Id);
            }
            return e.Id;
        }

        internal static Entity Get(int id)
        {
            Entity e;
            return entities.TryGetValue(id, out e) ? e : null;
        }

        internal static IEnumerable<Entity> All
        {
            get { return entities.Values; }
        }

        /// <summary>Removes an entry and everything under it. False when there is no such entry.</summary>
        internal static bool Delete(int id)
        {
            Entity e = Get(id);
            if (e == null)
            {
                return false;
            }
            foreach (int child in e.Children.ToArray())
            {
                Delete(child);
            }
            Entity p = Get(e.Parent);
            if (p != null)
            {
                p.Children.Remove(id);
            }
            entities.Remove(id);
            return true;
        }

        internal static int FirstChild(int id)
        {
            Entity e = Get(id);
            return e != null && e.Children.Count > 0 ? e.Children[0] : -1;
        }

        /// <summary>The space (a group of that name under no parent) kept in nSpaceId, made when gone.</summary>
        internal static int Space(ref int nSpaceId, string sName)
        {
            if (Get(nSpaceId) == null)
            {
                nSpaceId = Create(-1, (int)VenusViewer.VVL_ENTYTYPE.GROUP, (int)VenusViewer.VVL_ENTYTYPE_MJR.GROUP, 0, sName);
            }
            return nSpaceId;
        }

        internal static int NextBrother(int id)
        {
            Entity e = Get(id);
            Entity p = e == null ? null : Get(e.Parent);
            if (p == null)
            {
                return -1;
            }
            int i = p.Children.IndexOf(id);
            return i + 1 < p.Children.Count ? p.Children[i + 1] : -1;
        }

        /// <summary>A record kept under a key (e.g. "viewpoint/1/0"); null when none was written.</summary>
        internal static object Recall(string key)
        {
            object v;
            return records.TryGetValue(key, out v) ? v : null;
        }

        internal static T Recall<T>(string key, T none)
        {
            object v = Recall(key);
            return v is T ? (T)v : none;
        }

        internal static void Keep(string key, object value)
        {
            if (value == null)
            {
                records.Remove(key);
            }
            else
            {
                records[key] = value;
            }
        }

        /// <summary>Keeps size bytes of a native structure under key.</summary>
        internal static unsafe void KeepBytes(string key, void* p, int size)
        {
            byte[] b = new byte[size];
            for (int i = 0; i < size; i++)
            {
                b[i] = ((byte*)p)[i];
            }
            Keep(key, b);
        }

        /// <summary>Copies the bytes kept under key into p; false (p untouched) when none were kept.</summary>
        internal static unsafe bool RecallBytes(string key, void* p, int size)
        {
            byte[] b = Recall(key) as byte[];
            if (b == null || p == null)
            {
                return false;
            }
            for (int i = 0; i < size && i < b.Length; i++)
            {
                ((byte*)p)[i] = b[i];
            }
            return true;
        }

        /// <summary>Forgets everything (the engine's termination).</summary>
        internal static void Clear()
        {
            entities.Clear();
            records.Clear();
        }
    }
}
