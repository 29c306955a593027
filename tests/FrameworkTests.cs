/*
 * Covers general helpers: string and type extensions, Reflection<T> lookups that read a member
 * from a lambda, replaying an expression on another object, the Each, None and Distinct sequence
 * extensions, the Source and ReadOnlySource pair, per-thread storage and DateRange.
 */
namespace Caramel.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Threading;
    using Caramel.Linq;
    using Xunit;

    public class FrameworkTests
    {
        /// <summary>
        /// Sample supplies a field, a property and two methods for the reflection and expression
        /// tests.
        /// </summary>
        public class Sample
        {
            public string Field;

            public int Number { get; set; }

            public string Method() { return Field; }

            public void Act(int number, string text) { Field = number + text; }
        }

        [Fact]
        public void StringHelpers()
        {
            Assert.Equal("a-1", "{0}-{1}".FormatWith("a", 1));
            Assert.True("abc".IsAlphabetic());
            Assert.False("ab1".IsAlphabetic());
            Assert.True("123".IsDigit());
            // IsDigit rejects the minus sign, while IsNumeric accepts it on the next line.
            Assert.False("-12".IsDigit());
            Assert.True("-12".IsNumeric());
            Assert.False("12a".IsNumeric());
            // Only the last occurrence is removed, and the space before it stays, so the result is
            // one two followed by a space.
            Assert.Equal("one two ", "one two one".RemoveLast("one"));
            Assert.Equal("none", "none".RemoveLast("x"));
            Assert.Equal("Hello Big World", "HelloBigWorld".ToSeparatedWords());
        }

        [Fact]
        public void IsNullable()
        {
            Assert.True(typeof(string).IsNullable());
            Assert.True(typeof(int?).IsNullable());
            Assert.False(typeof(int).IsNullable());
        }

        [Fact]
        public void MembersFromLambdas()
        {
            Assert.Equal("Number", Reflection<Sample>.GetProperty(s => s.Number).Name);
            Assert.Equal("Field", Reflection<Sample>.GetField(s => s.Field).Name);
            Assert.Equal("Method", Reflection<Sample>.GetMethod(s => s.Method()).Name);
            Assert.Equal("Field", Reflection<Sample>.GetMember(s => s.Field).Name);
            // Asking for a property when the lambda names a field gives null, and so does
            // GetMember on a lambda that returns a constant.
            Assert.Null(Reflection<Sample>.GetProperty(s => s.Field));
            Assert.Null(Reflection<Sample>.GetMember(s => 1));
        }

        [Fact]
        public void InvokeReplaysTheCallOnAnotherTarget()
        {
            var suffix = "b";
            // The expression captures the local suffix, and Invoke evaluates the arguments when it
            // runs the call on target, so Act receives 1 and ab and sets Field to 1ab.
            Expression<Action<Sample>> call = s => s.Act(1, "a" + suffix);
            var target = new Sample();

            call.Invoke(target);

            Assert.Equal("1ab", target.Field);
        }

        [Fact]
        public void Sequences()
        {
            var seen = new List<int>();
            Assert.Equal(new[] { 1, 2 }, new[] { 1, 2 }.Each(seen.Add));
            // seen is checked only after the previous assertion has enumerated the result of Each.
            Assert.Equal(new[] { 1, 2 }, seen);
            Assert.Null(((int[])null).Each(seen.Add));

            Assert.True(new int[0].None());
            Assert.False(new[] { 1 }.None());
            Assert.True(new[] { 1, 3 }.None(i => i % 2 == 0));
            Assert.False(new[] { 1, 2 }.None(i => i % 2 == 0));

            var words = new[] { "a", "b", "cc", "dd", "e" };
            // Distinct by key keeps the first item for each key, so the lengths 1, 1, 2, 2, 1
            // leave a and cc; the next line shows that two null keys count as one.
            Assert.Equal(new[] { "a", "cc" }, words.Distinct(w => w.Length));
            Assert.Single(new[] { Tuple.Create(1, (string)null), Tuple.Create(2, (string)null) }.Distinct(t => t.Item2));
            Assert.Equal(new[] { "a", "cc" }, words.Distinct((x, y) => x.Length == y.Length));
        }

        [Fact]
        public void SourcesAndDecorators()
        {
            var source = new Source<int>(1);
            var readOnly = new ReadOnlySource<int>(source);

            source.Value = 2;

            Assert.Same(source, readOnly.Target);
            Assert.Equal(2, readOnly.Value);
            // Setting a value through the read-only wrapper throws and leaves the source at 2.
            Assert.Throws<NotSupportedException>(() => readOnly.Value = 3);
            Assert.Equal(2, source.Value);
        }

        [Fact]
        public void ThreadLocalStorageIsPerThread()
        {
            var storage = new ThreadLocalStorage();
            storage["ThreadLocalStorageTest"] = 1;
            object seen = "unset";

            // The other thread reads the same key and is expected to see null, since the value was
            // stored on the test thread.
            var thread = new Thread(() => seen = storage["ThreadLocalStorageTest"]);
            thread.Start();
            thread.Join();

            Assert.Null(seen);
            Assert.Equal(1, storage["ThreadLocalStorageTest"]);
            storage.Clear();
            Assert.Null(storage["ThreadLocalStorageTest"]);
        }

        [Fact]
        public void DateRangeSpan()
        {
            var range = new DateRange(new DateTime(2020, 1, 1), new DateTime(2020, 1, 3));

            Assert.Equal(new DateTime(2020, 1, 1), range.Start);
            Assert.Equal(new DateTime(2020, 1, 3), range.End);
            // Span is End minus Start, here two days.
            Assert.Equal(TimeSpan.FromDays(2), range.Span);
        }
    }
}
