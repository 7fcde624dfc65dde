/*
 * A part is known by name alone. Two Part objects are equal whenever their names match, and the
 * hash uses that name, which must not be null.
 */
namespace IxlaBex
{
    public class Part
    {
        public string Name;
        public Part(string name)
        {
            this.Name = name;
        }

        public override bool Equals(object obj)
        {
            return (obj is Part) && ((Part)obj).Name == this.Name;
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode();
        }
    }
}
