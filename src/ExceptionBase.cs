/*
 * Exception subclass that only forwards the message and an optional inner exception.
 */
using System;

public class ExceptionBase : Exception
{
    public ExceptionBase(string message)
        : base(message)
    {
    }
    public ExceptionBase(string message,Exception inner)
        : base(message,inner)
    {
    }
}
