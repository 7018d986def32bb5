/*
 * Represents a value that may be absent without using null: Option<T> holds its content as a boxed
 * object, where null means None, and the static Option class offers type-inferring factories. Some
 * rejects null, while From and CastTo turn null or a failed cast into None. Callers then read the
 * content through HasValue, Value, Or or OrFailWith.
 */
using System;

namespace HaspAdminServices.DatabaseConnection
{
    public static class Option
    {
        /// <summary>
        /// Builds an Option of a base type T from a derived value U, e.g. Some&lt;Stream,
        /// FileStream&gt;(fs) yields an Option&lt;Stream&gt;.
        /// </summary>
        public static Option<T> Some<T, U>(U value) where U : T
        {
            return Option<T>.Some(value);
        }

        public static Option<T> Some<T>(T value)
        {
            return Option<T>.Some(value);
        }

        public static Option<T> None<T>()
        {
            return Option<T>.None;
        }

        public static Option<T> From<T>(T value) where T : class
        {
            return value == null ? Option<T>.None : Option<T>.Some(value);
        }

        /// <summary>
        /// Extension on any object that acts as an as-cast: it yields None both when value is null
        /// and when it is not a T.
        /// </summary>
        public static Option<T> CastTo<T>(this object value) where T : class
        {
            var v = value as T;
            return v != null ? Option<T>.Some(v) : Option<T>.None;
        }
    }

    public struct Option<T>
    {
        readonly object value;

        /// <summary>
        /// Equal to default(Option&lt;T&gt;): any unset struct, including new Option&lt;T&gt;(),
        /// has a null value and so reads as None.
        /// </summary>
        internal static readonly Option<T> None = new Option<T>();
        internal static Option<T> Some(T value)
        {
            return new Option<T>(value);
        }

        Option(T value)
        {
            if (value == null) throw new ArgumentException("Optional value cannot be null", "value");
            this.value = value;
        }

        public override string ToString()
        {
            if (value != null) return value.ToString();
            return "null";
        }

        public bool HasValue
        {
            get { return value != null; }
        }

        public T Value
        {
            get
            {
                if (value == null)
                    throw new InvalidOperationException("Cannot get Value from Option<T>.None");
                return (T)value;
            }
        }

        public T Or(T other)
        {
            return HasValue ? Value : other;
        }

        public T OrFailWith(Exception e)
        {
            if (!HasValue) throw e;
            return Value;
        }

        public Option<TO> CastTo<TO>()
        {
            if (!HasValue || !(value is TO)) return Option<TO>.None;

            var v = (TO)value;
            return v != null ? Option<TO>.Some(v) : Option<TO>.None;
        }
    }
}
