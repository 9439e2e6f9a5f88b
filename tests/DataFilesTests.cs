/*
 * Checks, without starting WPF, that the data files the window reads agree with the window's code
 * and XAML. The helpers read from a src folder under the test output directory. The window's code
 * is loaded once as text, and Random Elements.txt once as lines split at commas. Each test first
 * scans that code with regular expressions to learn which lines, files and placeholders it uses,
 * and then checks the data against them. A change to the window's code can therefore fail these
 * tests even when the data is untouched.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Monster_Generator_2.Tests
{
    /// <summary>
    /// WPF can't run here, so these tests read the data files that the window reads, and the
    /// window's own code and XAML where they say what the files must hold.
    /// </summary>
    public class DataFilesTests
    {
        private static string Read(string name) => File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "src", name));

        private static readonly string Code = Read("MainWindow.xaml.cs");
        private static readonly string[] RandomElements = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "src", "Random Elements.txt"));

        /// <summary>
        /// Line numbers are zero-based indexes, and entries are not trimmed, so a space after a
        /// comma stays part of an entry.
        /// </summary>
        private static string[] List(int line) => RandomElements[line].Split(',');

        private static string[] ComboItems(string name)
        {
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            // Single throws unless exactly one element has that x:Name; the Content of each direct
            // child is returned in XAML order.
            return XDocument.Parse(Read("MainWindow.xaml")).Descendants()
                .Single(e => (string?)e.Attribute(x + "Name") == name)
                .Elements().Select(e => (string)e.Attribute("Content")!).ToArray();
        }

        [Fact]
        public void EveryLineTheCodeReadsIsAListWithoutSpacesAfterCommas()
        {
            // The expected list below must change whenever the window starts or stops reading a
            // line through writeLines or writeLines8.
            var read = Regex.Matches(Code, @"writeLines8?\[(\d+)\]").Select(m => int.Parse(m.Groups[1].Value)).Distinct().OrderBy(i => i).ToArray();
            Assert.Equal(new[] { 1, 2, 5, 8, 11, 14, 17, 20, 23, 26, 29, 38, 50, 53, 56, 59, 62, 65, 68, 71 }, read);
            foreach (int line in read)
            {
                Assert.All(List(line), entry => Assert.True(entry.Length > 0 && entry.Trim() == entry, $"line {line}: '{entry}'"));
            }
            Assert.Contains("Perception", List(20));
            // int.Parse throws on any entry that is not a whole number, which fails the test.
            Assert.All(List(14), speed => int.Parse(speed));
            // The attack code removes the larger dice by their text and then picks one by position.
            Assert.Equal("4,6,8,10,12", RandomElements[71]);
        }

        [Fact]
        public void CountsNeverExceedTheListsTheyDrawFrom()
        {
            (int counts, int[] lists)[] draws = { (62, new[] { 26 }), (65, new[] { 17, 20, 29, 38 }), (68, new[] { 23 }) };
            foreach (var (counts, lists) in draws)
            {
                int most = List(counts).Select(int.Parse).Max();
                Assert.All(List(counts), count => Assert.InRange(int.Parse(count), 0, most));
                Assert.All(lists, line => Assert.True(most <= List(line).Length, $"line {counts} draws {most} from line {line}"));
            }
        }

        [Fact]
        public void SizesAndTheirHitDiceFollowTheSizeItems()
        {
            string[] items = ComboItems("msize");
            Assert.Equal(items, List(5));
            // The hit dice are read by position, so the index of Medium among the size items picks
            // its die.
            string[] dice = Read("SizeTable.txt").Split('\n', StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(items.Length, dice.Length);
            Assert.All(dice, die => Assert.True(int.Parse(die) > 0));
            Assert.Equal("8", dice[Array.IndexOf(items, "Medium")]);
        }

        [Fact]
        public void TemplatesHoldEveryPlaceholderTheCodeFillsAndNoOther()
        {
            // A file read into several variables is checked against the placeholders replaced on
            // any of them.
            var files = Regex.Matches(Code, @"(\w+) = File\.ReadAllText\(@""([^""]+)""\)")
                .Select(m => (variable: m.Groups[1].Value, file: m.Groups[2].Value)).Distinct().GroupBy(f => f.file, f => f.variable).ToArray();
            Assert.Equal(new[] { "AttackTemp.txt", "AttackTemp2.txt", "AttackTemp3.txt", "Error Message.txt", "Template.txt" }, files.Select(f => f.Key).OrderBy(f => f));
            foreach (var file in files)
            {
                string written = Read(file.Key), text = written;
                foreach (string variable in file)
                {
                    var filled = Regex.Matches(Code, variable + @" = " + variable + @"\.Replace\(""([^""]+)""").Select(m => m.Groups[1].Value).Distinct();
                    foreach (string placeholder in filled)
                    {
                        Assert.True(written.Contains(placeholder), $"{file.Key} lacks {placeholder}");
                        text = text.Replace(placeholder, "");
                    }
                }
                // Any brace pair that starts with a letter and is still present is a placeholder
                // the code never fills.
                Assert.DoesNotMatch(@"\{[A-Za-z][^{}]*\}", text);
            }
            // Create adds ", " after the senses.
            Assert.Contains("{sensesvar}passive Perception {perceptionvar}", Read("Template.txt"));
        }
    }
}
