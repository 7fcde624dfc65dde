/*
 * Empty exception types for problems with license codes, all of which can be caught as CodeError.
 */
using System;

namespace License
{
    public class CodeError : Exception { }

    public class CodeForNoneOfApplicationError : CodeError { }

    public class CodeChecksummError : CodeError { }

    public class CodeTypeError : CodeError { }
}
