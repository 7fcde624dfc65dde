/*
 * Collects the distinct parts in the drawing from group names of the form name|size. Each part is
 * kept once, in the order its first group appears.
 */
using System.Collections.Generic;
using ZWLibrary;

namespace IxlaBex
{
    public class AllParts
    {
        static public List<Part> Parts()
        {
            List<Part> parts = new List<Part>();
            List<string> formNames = GroupExtender.Names();
            for( int i = 0; i < formNames.Count; i++)
            {
                string groupName = formNames[i];
                if(string.IsNullOrEmpty(groupName))
                {
                    continue;
                }
                FormGroup fg = FormGroup.ByGroupName(groupName);
                if(fg == null)
                {
                    continue;
                }

                Part part= new Part(fg.Name);
                // Part equality compares Name only, so the groups "Front|M" and "Front|L" add a
                // single part "Front".
                if (!parts.Contains(part))
                {
                    parts.Add(part);
                }
            }

            return parts;
        }
    }
}
