using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Sprache;

namespace BinaryToText
{
    class Program
    {
        private static readonly Parser<string> SequenceManager =
            Parse.Text(Parse.String("sequence_manager"));

        private static readonly Parser<char> BeginGuff =
            Parse.Except(Parse.AnyChar, SequenceManager);

        private static readonly Parser<char> Quote = Parse.Char('\'');

        /// <summary>
        /// Consumes every non-quote character, and can match nothing, so a sequence may sit
        /// directly after the header or after another sequence.
        /// </summary>
        private static readonly Parser<string> Static = Parse.Text(Parse.Many(
            Parse.Except(
                Parse.AnyChar,
                Quote)));

        /// <summary>
        /// A name is everything between two single quotes. An unmatched final quote is ignored,
        /// unless no name precedes it, and then the parse fails.
        /// </summary>
        private static readonly Parser<string> Sequence =
            from q1 in Quote
            from sequence in Parse.Text(Parse.Many(
            Parse.Except(
                Parse.AnyChar,
                Quote)))
            from q2 in Quote
            select sequence;

        private static readonly Parser<IEnumerable<string>> Sequences =
            Sequence.DelimitedBy(Static);

        /// <summary>
        /// BeginGuff stops at the first "sequence_manager", so only quoted text after that first
        /// occurrence is read.
        /// </summary>
        private static readonly Parser<IEnumerable<string>> SequenceList =
            from beginGuff in Parse.Many(BeginGuff)
            from start in SequenceManager
            from s in Static
            from sequences in Sequences
            select sequences;

        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("You need to specify an input!");
                return;
            }

            var inFile = args[0];
            // Without a second argument, Replace changes every ".sequence_manager" in the path; if
            // none occurs, ".txt" is appended so that the input is never overwritten.
            var outFile = args.Length > 1
                ? args[1]
                : inFile.Contains(".sequence_manager")
                    ? inFile.Replace(".sequence_manager", ".txt")
                    : inFile + ".txt";

            var bytes = File.ReadAllBytes(inFile);
            var data = Encoding.UTF8.GetString(bytes);
            var sequences = SequenceList.Parse(data).ToList();

            var sb = new StringBuilder();

            sequences.ForEach(s =>
            {
                // Names holding a null character are dropped.
                if (!s.Contains('\0')) sb.AppendLine(s);
            });
            
            File.WriteAllText(outFile, sb.ToString());
        }
    }
}
