using System;

namespace MAPIEx.Exemplu
{
    /// <summary>
    /// Exemplu: campurile dupa care se pot sorta mesajele, cu valoarea fiecaruia.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            foreach (SortFields camp in Enum.GetValues(typeof(SortFields)))
                Console.WriteLine($"{camp} = {(int)camp}");
        }
    }
}
