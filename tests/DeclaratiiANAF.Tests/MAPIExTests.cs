/*
 * Runs the MAPIEx example program with console output redirected to a string writer and checks the
 * exact two lines it prints; the original writer is restored in finally even if Main throws.
 */
using System;
using System.IO;
using Xunit;

namespace DeclaratiiANAF.Tests
{
    public class MAPIExTests
    {
        [Fact]
        public void ExemplulAfiseazaCampurileDeSortare()
        {
            TextWriter consola = Console.Out;
            var iesire = new StringWriter();
            Console.SetOut(iesire);
            try
            {
                MAPIEx.Exemplu.Program.Main();
            }
            finally
            {
                Console.SetOut(consola);
            }
            Assert.Equal($"SORT_RECEIVED_TIME = 0{Environment.NewLine}SORT_SUBJECT = 1{Environment.NewLine}", iesire.ToString());
        }
    }
}
