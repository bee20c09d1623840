/*
 * Tests the core library's text utilities, one unit per test: variable expansion through parent
 * scopes, template file generation, directory expansion, condition expressions, command-line
 * splitting, case-insensitive string sets and settings, XML conversion, escaping, property sets
 * and value conversion. Each test builds its own objects, so no state passes between tests. The
 * tests that touch the disk create temporary files or folders and delete them again.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Galbemex.Core.v2;
using Galbemex.Core.v2.Text;
using Galbemex.Core.v2.Text.Properties;
using Xunit;

namespace Core.Tests
{
    public sealed class TextTests
    {
        [Fact]
        public void Variables_ExpandThroughParentsAndKeepDoubledMarkers()
        {
            var parent = new Variables(true) { VariableDelimiter = '%' };
            parent.SetString("user", "ada");
            Variables child = parent.CreateChild();
            child.VariableDelimiter = '%';
            // The name is set as "user" in the parent, and "%USER%" here still finds it, so
            // lookups fall back to the parent and ignore case.
            child.SetString("greeting", "Hi %USER%");

            // Traced: "%greeting%" becomes "Hi %USER%", which is expanded again to "Hi ada". The
            // doubled "%%" collapses to one literal "%", giving "Hi ada: 50%".
            Assert.Equal("Hi ada: 50%", child.Expand("%greeting%: 50%%"));
            // An undefined name expands to an empty string rather than raising.
            Assert.Equal("", child.Expand("%missing%"));
            Assert.Contains("user", child.Names);
            // An opening marker without a closing one is an error and throws.
            Assert.Throws<ApplicationException>(() => child.Expand("broken %ref"));
        }

        [Fact]
        public void Replacer_GeneratesAFileInTheTemplatesEncoding()
        {
            string template = Path.GetTempFileName();
            string target = template + ".out";
            // The template is UTF-16 little-endian with a byte order mark and holds two non-ASCII
            // letters, so the test can see the output keep the template's encoding.
            File.WriteAllText(template, "Dear %name%, \u00e6\u00f8", new UnicodeEncoding(false, true));
            var vars = StringSettings.Create(false);
            vars.Define("name", "Bob");
            try
            {
                Replacer.GenerateFile(target, template, vars);

                Assert.Equal("Dear Bob, \u00e6\u00f8", File.ReadAllText(target, Encoding.Unicode));
                // 0xFF is the first byte of the UTF-16 little-endian byte order mark (FF FE), so
                // the output carries the mark too.
                Assert.Equal(0xFF, File.ReadAllBytes(target)[0]);
            }
            finally
            {
                File.Delete(template);
                File.Delete(target);
            }
        }

        [Fact]
        public void ExecutionContext_ExpandsAndCreatesDirectories()
        {
            // A GUID-named folder cannot exist beforehand, so ExpandDirectory must create it.
            string root = Path.Combine(Path.GetTempPath(), "core-ctx-" + Guid.NewGuid().ToString("N"));
            var context = new ExecutionContext();
            context.VariableDelimiter = '%';
            context.SetString("root", root);

            string dir = context.ExpandDirectory("%root%/docs");

            // The "/" in the input comes back as the platform separator, and the result ends with
            // a trailing separator.
            Assert.Equal(Path.Combine(root, "docs") + Path.DirectorySeparatorChar, dir);
            Assert.True(Directory.Exists(dir));
            Directory.Delete(root, true);
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("02 > 1", true)]
        [InlineData("B < a", false)]
        [InlineData("not (1 = 1) or abc = ABC", true)]
        [InlineData("true xor true", false)]
        [InlineData("false if false", true)]
        public void ConditionEvaluator_EvaluatesExpressions(string expression, bool expected)
        {
            // Traced cases: "02 > 1" is true only when compared as numbers, since as text "0"
            // sorts before "1". "B < a" is false and "abc = ABC" is true, so text comparison
            // ignores case. An empty expression counts as true.
            Assert.Equal(expected, ConditionEvaluator.Get().Evaluate(expression));
        }

        [Fact]
        public void ConditionEvaluator_RejectsBadSyntax()
        {
            Assert.Throws<FormatException>(() => ConditionEvaluator.Get().Evaluate("test"));
        }

        [Fact]
        public void CommandLineParser_SplitsCommandsAndReportsProblems()
        {
            var allowed = new System.Collections.Generic.List<CommandLineParser.CommandFilter>
            {
                new CommandLineParser.CommandFilter("out", true),
                new CommandLineParser.CommandFilter("verbose", false),
            };
            // Names match whatever their case and whether they start with '-' or '/'. "unknown" is
            // not in the allowed list.
            var parser = new CommandLineParser("app.exe -out:\"a b\" /Verbose -unknown", true, false, allowed);

            // The value after ':' keeps its quotes.
            Assert.Equal("\"a b\"", parser["OUT"]);
            Assert.True(parser.ContainsKey("verbose"));
            // The name missing from the filter list is collected as a problem instead of throwing.
            Assert.Single(parser.Problems);
            Assert.Equal("unknown", parser.Problems[0].CommandName);
        }

        [Fact]
        public void CommandLineParser_ReadsAQuotedValueFollowedDirectlyByTheNextCommand()
        {
            // No space separates the closing quote from "/verbose", yet both commands are read.
            var parser = new CommandLineParser("app.exe -out:\"a b\"/verbose", true, true);

            Assert.Equal("\"a b\"", parser["out"]);
            Assert.True(parser.ContainsKey("verbose"));
        }

        [Fact]
        public void StringSet_UnionIntersectionAndSubset()
        {
            var a = StringSet.CreateCaseInsensitive();
            a.Add("x", "Y");
            var b = StringSet.CreateCaseInsensitive();
            b.Add("y", "z");
            var union = StringSet.CreateCaseInsensitive();
            // Ignoring case, a is {x, Y} and b is {y, z}. The union holds x, Y/y and z (3
            // entries), and the intersection holds only y (1).
            union.AddUnion(a, b);
            var both = StringSet.CreateCaseInsensitive();
            both.AddIntersection(a, b);

            Assert.Equal(3, union.ToArray().Length);
            Assert.Single(both.ToArray());
            Assert.True(union.HasSubset(a));
            Assert.False(a.HasSubset(b));
            // The later "A" duplicates "a" ignoring case and is dropped, while the first spelling
            // and the order are kept.
            Assert.Equal(new[] { "a", "B" }, StringSet.RemoveDuplicateNamesIgnoreCase(new[] { "a", "B", "A" }));
        }

        [Fact]
        public void StringSettings_DefineReadAndRemove()
        {
            var settings = StringSettings.Create(true);
            settings.Define("Key", "v");

            // Created with true, these settings match keys ignoring case: "Key" is read as "KEY"
            // and removed as "key".
            Assert.Equal("v", settings["KEY"]);
            Assert.True(settings.IsDefined("key"));
            settings.Remove("key");
            Assert.Null(settings.GetString("Key"));
        }

        public class Point
        {
            public int X;
            public string Label;
        }

        [Fact]
        public void XmlConverter_RoundTripsAndRejectsBadXml()
        {
            string xml = XmlConverter.ToString(new Point { X = 3, Label = "a&b" });
            var point = XmlConverter.FromString<Point>(xml);

            // The output has no XML declaration and no namespace attributes. Elements follow field
            // order, and "&" is escaped as "&amp;".
            Assert.Equal("<Point><X>3</X><Label>a&amp;b</Label></Point>", xml);
            Assert.Equal("a&b", point.Label);
            var res = new Point();
            // "x" is not an int, so the ref overload reports failure by returning false rather
            // than throwing.
            Assert.False(XmlConverter.FromString("<Point><X>x</X></Point>", ref res));
        }

        [Fact]
        public void Escaper_EscapesAndSplitsArrays()
        {
            var escaper = new Escaper(";\\", '\\');

            // Each listed character gets a preceding backslash, so "a;b\" becomes "a\;b\\".
            Assert.Equal("a\\;b\\\\", escaper.Escape("a;b\\"));
            Assert.Equal("a;b\\", escaper.Unescape("a\\;b\\\\"));
            // An unescaped ';' in the input is rejected by Unescape.
            Assert.Throws<ApplicationException>(() => escaper.Unescape("a;b"));
            string joined = Escaper.StringArrayToString(new[] { "x;y", "z" }, ';', '\\');
            // The ';' inside "x;y" is escaped when joining, so splitting yields the original two
            // elements, not three.
            Assert.Equal(new[] { "x;y", "z" }, Escaper.StringToStringArray(joined, ';', '\\'));
        }

        [Fact]
        public void PropertySet_SerializesToXmlAndBack()
        {
            var set = new PropertySet();
            set.SetValue("host", "127.0.0.1");
            set.SetValue("url", "http://%host%/");

            var copy = PropertyXmlSerializer.FromXmlString(PropertyXmlSerializer.ToXmlString(set));

            Assert.Equal("127.0.0.1", copy.GetValue("host"));
            // "%host%" is not expanded on the way out or back; the value survives as written.
            Assert.Equal("http://%host%/", copy.GetValue("url"));
            Assert.Equal("fallback", copy.GetValue("none", "fallback"));
        }

        [Fact]
        public void PropertySet_RoundTripsEmptyAndXmlValues()
        {
            var set = new PropertySet();
            // A null value still creates the property, and the round trip keeps it.
            set.SetValue("empty", null);
            // With ValueIsXml set, the value is handled as markup rather than text, so it returns
            // reformatted: "<b/>" comes back as "<b />".
            set.Set(new Property("doc") { Value = "<a x=\"1\">t</a><b/>", ValueIsXml = true });
            set.SetValue("host", "127.0.0.1");

            var copy = PropertyXmlSerializer.FromXmlString(PropertyXmlSerializer.ToXmlString(set));

            Assert.NotNull(copy.Get("empty"));
            Assert.Equal("<a x=\"1\">t</a><b />", copy.GetValue("doc"));
            Assert.Equal("127.0.0.1", copy.GetValue("host"));
        }

        [Fact]
        public void Converter_ConvertsValues()
        {
            Assert.Equal(42, Converter.AsInt("42", 0));
            // Text that is not a number yields the given default.
            Assert.Equal(0, Converter.AsInt("x", 0));
            Assert.True(Converter.AsBool("true", false));
            Assert.Equal(new DateTime(2024, 1, 2, 15, 4, 5), Converter.AsDateTime(Converter.AsString(new DateTime(2024, 1, 2, 15, 4, 5))));
        }
    }
}
