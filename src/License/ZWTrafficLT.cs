/*
 * Component whose display name and code are both "LT".
 */
namespace License
{
    public class ZWTrafficLT : AppComponent
    {
        public override string ToString()
        {
            return "LT";
        }
        public override string GetHash()
        {
            return "LT";
        }
    }
}
