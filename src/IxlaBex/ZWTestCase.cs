/*
 * Base for test cases: Initialize resets result to true and reports success, and CleanUp does
 * nothing unless overridden.
 */
namespace IxlaBex
{
    public abstract class ZWTestCase
    {
        public string ErrorMessage { get; set; }
        protected bool result;

        public abstract bool Evaluate();

        public virtual bool Initialize()
        {
            this.result = true;
            return true;
        }

        public virtual void CleanUp()
        { }
    }
}
