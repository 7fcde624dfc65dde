/*
 * Encodes a part name and a size name into one group name joined by a vertical bar, and splits
 * such names back.
 */
using System;

namespace IxlaBex
{
    public class FormGroup
    {
        public string Name = "";
        public string Size = "";

        private const string GROUP_NAME_SEPARATOR = "|";
        public static FormGroup ByGroupName(string groupName)
        {
            // Splitting "A|B|C" gives Name "A" and Size "B". Parts past the second are dropped, so
            // GroupName then returns "A|B".
            string[] names = groupName.Split(GROUP_NAME_SEPARATOR.ToCharArray());
            if (names.Length < 2)
            {
                return null;
            }

            return new FormGroup(names[0], names[1]);
        }

        public FormGroup(string name, string size)
        {
            this.Name = name;
            this.Size = size;
        }

        public string GroupName()
        {
            return this.Name + GROUP_NAME_SEPARATOR + this.Size;
        }
    }
}
