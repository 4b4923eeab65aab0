// Stand-in for InstantUpdate.exe, the update client program that is not part of this code. The
// designer copies it into each built client folder as norleVo.exe and starts it for Help > Check
// for updates. It only says what it is.
using System;

namespace InstantUpdate
{
    static class Program
    {
        static void Main()
        {
            Console.WriteLine("InstantUpdate: a stand-in for the update client program. It does not check for or install updates.");
        }
    }
}
