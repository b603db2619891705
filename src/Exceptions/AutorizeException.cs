/*
 * Exception type that carries only a message, which it passes to the base Exception.
 */
using System;

namespace demo_trade.Exceptions;

class AutorizeException : Exception
{
    public AutorizeException(string message) : base(message)
    {
    }
}
