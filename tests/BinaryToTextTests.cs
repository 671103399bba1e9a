/*
 * Runs the BinaryToText program in-process on small inputs written to a per-instance temp folder,
 * then checks its names file, console message and parse exceptions.
 */
using System;
using System.IO;
using System.Reflection;
using Sprache;
using Xunit;

namespace Tests
{
    public class BinaryToTextTests
    {
        private readonly string dir = Directory.CreateTempSubdirectory().FullName;

        /// <summary>
        /// DoNotWrapExceptions lets a parse failure surface as itself rather than inside a
        /// TargetInvocationException, which the Assert.Throws checks rely on.
        /// </summary>
        private static void Run(params string[] args) =>
            Assembly.Load("BinaryToText").EntryPoint
                .Invoke(null, BindingFlags.DoNotWrapExceptions, null, new object[] { args }, null);

        private string In(string text)
        {
            var path = Path.Combine(dir, "in.sequence_manager");
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void WritesTheNamesAfterTheHeaderButThoseHoldingNul()
        {
            var output = Path.Combine(dir, "names.txt");
            // Only quoted names after the sequence_manager marker count: 'early' comes before it
            // and 'bad\0name' holds a NUL, leaving two names.
            Run(In("'early'\x02sequence_manager\0\x7f'intro'\x10'bad\0name''outro'\x05"), output);
            Assert.Equal(new[] { "intro", "outro" }, File.ReadAllLines(output));
        }

        [Fact]
        public void WithoutOutWritesTheTxtBesideTheInput()
        {
            Run(In("sequence_manager'a'"));
            // The .sequence_manager extension is replaced by .txt, while the .bin input below
            // keeps its name and gets .txt appended.
            Assert.Equal(new[] { "a" }, File.ReadAllLines(Path.Combine(dir, "in.txt")));
            var bin = Path.Combine(dir, "in.bin");
            File.WriteAllText(bin, "sequence_manager'b'");
            Run(bin);
            Assert.Equal(new[] { "b" }, File.ReadAllLines(bin + ".txt"));
        }

        [Fact]
        public void WithoutArgumentsPrintsTheMessageOnly()
        {
            var console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            Run();
            Console.SetOut(console);
            Assert.Equal("You need to specify an input!" + Environment.NewLine, printed.ToString());
        }

        [Fact]
        public void MalformedInputThrowsParseException()
        {
            // The first input lacks the sequence_manager marker; the second leaves a quote open.
            Assert.Throws<ParseException>(() => Run(In("'a' 'b'")));
            Assert.Throws<ParseException>(() => Run(In("sequence_manager 'a")));
        }
    }
}
