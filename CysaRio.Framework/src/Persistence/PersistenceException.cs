/*
 * An exception that carries only a message, with no inner exception or extra data.
 */
using System;

namespace CysaRio.Framework.Persistence
{
    public class PersistenceException : Exception
    {
        public PersistenceException(string message) : base(message)
        {
        }
    }
}
