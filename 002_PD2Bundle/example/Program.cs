using System;

namespace PD2Bundle
{
    class Example
    {
        // Prints the 64-bit id of each name on the command line, as 16 hex digits.
        static void Main(string[] args)
        {
            foreach (var name in args)
                Console.WriteLine(Hash64.HashString(name).ToString("x16"));
        }
    }
}
