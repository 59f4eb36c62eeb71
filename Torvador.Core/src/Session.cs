/*
 * Provides one random Guid per process: Id creates it on first read under a lock, checks again
 * inside the lock, and then keeps returning it for the life of the process.
 */
using System;

namespace Torvador.Core
{
    public class Session
    {
        private static readonly object syncRoot = new object();
        private static Guid id = Guid.Empty;

        public static Guid Id
        {
            get
            {
                if (id == Guid.Empty)
                {
                    lock (syncRoot)
                    {
                        if (id == Guid.Empty)
                        {
                            id = Guid.NewGuid();
                        }
                    }
                }

                return id;
            }
        }

    }
}
