/*
 * Checks Option, a value that may be absent: how Some, None and From build it, how Value, Or,
 * OrFailWith and ToString read it, and how CastTo converts it.
 */
using System;
using HaspAdminServices.DatabaseConnection;
using Xunit;

namespace HaspAdminServices.Tests
{
    public class OptionTests
    {
        [Fact]
        public void HoldsAValueThatMayBeAbsent()
        {
            var some = Option.Some("value");
            var none = Option.None<string>();

            Assert.True(some.HasValue);
            Assert.Equal("value", some.Value);
            Assert.Equal("value", some.Or("other"));
            Assert.Equal("value", some.OrFailWith(new InvalidOperationException()));
            Assert.Equal("value", some.ToString());
            Assert.Equal("value", Option.From("value").Value);
            Assert.False(none.HasValue);
            Assert.Equal("other", none.Or("other"));
        }

        [Fact]
        public void SomeRejectsNull()
        {
            // Some insists on a value, so From is the one to use when the input may be null.
            Assert.Throws<ArgumentException>(() => Option.Some<string>(null));
        }

        [Fact]
        public void FromNullAndDefaultAreNone()
        {
            Assert.False(Option.From<string>(null).HasValue);
            // The default instance reads as None, so Option is a value type whose zero state holds
            // no value.
            Assert.False(default(Option<string>).HasValue);
            Assert.False(default(Option<int>).HasValue);
        }

        [Fact]
        public void ValueOfNoneThrows()
        {
            Assert.Throws<InvalidOperationException>(() => Option.None<string>().Value);
        }

        [Fact]
        public void OrFailWithThrowsTheGivenExceptionOnlyWhenNone()
        {
            var given = new TimeoutException("missing");

            // Assert.Same proves that the given exception object itself is thrown, not a wrapper
            // around it.
            Assert.Same(given, Assert.Throws<TimeoutException>(() => Option.None<string>().OrFailWith(given)));
            Assert.Equal(5, Option.Some(5).OrFailWith(given));
        }

        [Fact]
        public void NonePrintsNull()
        {
            // None prints the text "null", which the example program shows for missing fields.
            Assert.Equal("null", Option.None<string>().ToString());
        }

        [Fact]
        public void CastsAValueSafely()
        {
            object text = "text";

            // CastTo works on any object as well as on an Option.
            Assert.Equal("text", text.CastTo<string>().Value);
            Assert.Equal("text", Option.Some<object>("text").CastTo<string>().Value);
        }

        [Fact]
        public void CastOfWrongTypeNullOrNoneGivesNone()
        {
            object number = 5;

            // A wrong type, a null and a None all give None rather than throwing.
            Assert.False(number.CastTo<string>().HasValue);
            Assert.False(((object)null).CastTo<string>().HasValue);
            Assert.False(Option.Some<object>(5).CastTo<string>().HasValue);
            Assert.False(Option.None<object>().CastTo<string>().HasValue);
        }
    }
}
