// Stand-in for the CAD host's runtime API (ZwSoft.ZwCAD.Runtime): only what the plug-in calls.
using System;

namespace ZwSoft.ZwCAD.Runtime
{
    public enum ErrorStatus
    {
        OK = 0,
        NotApplicable = 3,
        InvalidInput = 5,
        FileNotFound = 85,
        EntityDoesNotExist = 120,
        UnknownHandle = 154,
        UserBreak = 6001,
    }

    public class Exception : System.Exception
    {
        public Exception(ErrorStatus status) : base(status.ToString()) { ErrorStatus = status; }
        public ErrorStatus ErrorStatus { get; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }
}
