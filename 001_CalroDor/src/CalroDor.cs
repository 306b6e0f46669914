using System;
using System.Security;
using System.Security.Cryptography;
using Lock.Utility.ComClasses;
using CsCryptoLib;

namespace CalroDor
{
    /// <summary>
    /// Callback di progresso dell'operazione
    /// </summary>
    /// <param name="p">Percentuale di completamento</param>
    public delegate void CallBackPoint(int p);

    /// <summary>
    /// Each value picks one criterion for deciding whether two files match.
    /// </summary>
    internal enum Comparison { NAME, SIZE, HASH} 
}
