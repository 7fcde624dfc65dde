/*
 * Declares the exception hierarchy for activation: every type derives from ActivationError, which
 * derives from Exception, so one catch of ActivationError handles all of them while separate
 * catches can tell, for example, an empty code from a connection timeout. None carries a message
 * or data of its own, so the type is the only information and callers must map each type to text
 * or behavior.
 */
using System;

namespace License
{
    /// <summary>
    /// Only a parameterless constructor exists, so Message stays the default text from Exception.
    /// </summary>
    public class ActivationError : Exception { public ActivationError() { } }
    public class EmptyCodeError : ActivationError { public EmptyCodeError() { } }
    public class InvalidCodeError : ActivationError { public InvalidCodeError() { } }
    /// <summary>
    /// The connection types are siblings, not a chain, so catching ConectionError does not catch
    /// ConectionTimeOutError or ConnectionHaveBeenBroken.
    /// </summary>
    public class ConectionError : ActivationError { public ConectionError() { } }
    public class ConectionTimeOutError : ActivationError { public ConectionTimeOutError() { } }
    public class ConnectionHaveBeenBroken : ActivationError { public ConnectionHaveBeenBroken() { } }
    public class ElevatedPermisionsRequiredError : ActivationError { public ElevatedPermisionsRequiredError() { } }
    public class ApplicationNotInstalledError : ActivationError { public ApplicationNotInstalledError() { } }
    public class CodeHaveBeedActivatedBefore : ActivationError { public CodeHaveBeedActivatedBefore() { } }
    public class CodeHasBeedUpdated : ActivationError { public CodeHasBeedUpdated() { } }
    public class BeforeActivationReturnOldDocError : ActivationError { public BeforeActivationReturnOldDocError() { } }
    public class CodeHasBeedLocked : ActivationError { public CodeHasBeedLocked() { } }
    public class UnhandeledRequest : ActivationError { public UnhandeledRequest() { } }
    public class LicenseExpiredError : ActivationError { public LicenseExpiredError() { } }
    public class CodeUnknownError : ActivationError { public CodeUnknownError() { } }
    public class InvalidPCError : ActivationError { public InvalidPCError() { } }
    public class DBIsNotRuningError : ActivationError { public DBIsNotRuningError() { } }
    public class DBOperationError : ActivationError { public DBOperationError() { } }
    public class NullResponseError : ActivationError { public NullResponseError() { } }
    public class FailedToSaveLicense : ActivationError { public FailedToSaveLicense() { } }
}
