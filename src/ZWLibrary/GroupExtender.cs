using System.Collections.Generic;
using ZwSoft.ZwCAD.DatabaseServices;

namespace ZWLibrary
{
    /// <summary>
    /// The working drawing's groups.
    /// </summary>
    public static class GroupExtender
    {
        static DBDictionary groups()
        {
            var db = HostApplicationServices.WorkingDatabase;
            return (DBDictionary)db.GroupDictionaryId.GetObject(OpenMode.ForRead);
        }

        public static List<string> Names()
        {
            var names = new List<string>();
            foreach (DBDictionaryEntry entry in groups())
                names.Add(entry.Key);
            return names;
        }

        /// <summary>
        /// The group of that name, or null.
        /// </summary>
        public static Group ByName(this string name)
        {
            var dict = groups();
            if (!dict.Contains(name))
                return null;
            return (Group)dict.GetAt(name).GetObject(OpenMode.ForRead);
        }

        /// <summary>
        /// The group that holds the entity, or null.
        /// </summary>
        public static Group ByEntity(this Entity entity)
        {
            foreach (DBDictionaryEntry entry in groups())
            {
                var group = (Group)entry.Value.GetObject(OpenMode.ForRead);
                if (group.Has(entity))
                    return group;
            }
            return null;
        }
    }
}
