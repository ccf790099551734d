/*
 * Disposable file contract whose open and close calls return int codes.
 */
using System;

namespace MelveTor.Btrieve
{
    public interface IBtrieveFile : IDisposable
    {
        int OpenFile();
        int CloseFile();
    }
}
