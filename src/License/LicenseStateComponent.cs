/*
 * Models whether a decoded license may be used: the unknown and expired states report inactive,
 * while the active and expiring states report active.
 */
namespace License
{
    public abstract class LicenseStateComponent : AppComponent
    {
        public abstract bool IsActive();
    }

    public class UnKnownState : LicenseStateComponent
    {
        public override bool IsActive()
        {
            return false;
        }
        public UnKnownState() { }
    }

    public class ExpiredState : LicenseStateComponent
    {
        public override bool IsActive()
        {
            return false;
        }
        public ExpiredState() { }
    }

    public class ActiveState : LicenseStateComponent
    {
        public override bool IsActive()
        {
            return true;
        }
        public ActiveState() { }
    }

    /// <summary>
    /// Inherits IsActive returning true, so an expiring license still counts as active;
    /// LicenseReader picks this type when fewer than 15 days remain.
    /// </summary>
    public class ExpiringState : ActiveState
    {
        public ExpiringState()
        { }
    }
}
