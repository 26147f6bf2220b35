/*
 * Builds the text of the compiler's semantic error messages and wraps such text in a value that
 * can be compared and hashed. SemanticError holds one message string. Its equality, ordering and
 * hashing all depend on that string alone, so two errors with the same text behave as the same
 * value in sets, maps and sorts. The static helpers fill fixed message patterns with names and
 * with type names obtained from nameOfType. error_return_statement_type_mismatch passes its
 * general mismatch text to error_function_returnType, which swaps in a more specific message when
 * only one side is Unit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static DyScriptCompiler.Types;

namespace DyScriptCompiler;

public static class SemantErrors
{
    /// <summary>
    /// The message is given once to the constructor and read back through message; code in the same
    /// assembly can still reach messageText directly because it is internal.
    /// </summary>
    [Serializable]
    [CompilationMapping(SourceConstructFlags.RecordType)]
    public sealed class SemanticError : IEquatable<SemanticError>, IStructuralEquatable, IComparable<SemanticError>,
        System.IComparable, IStructuralComparable
    {
        [CompilationMapping(SourceConstructFlags.Field, 0)]
        public string message
        {
            get => messageText;
        }

        internal string messageText;

        public SemanticError(string message)
        {
            messageText = message;
        }

        public override string ToString()
        {
            // Formats the whole record with the %+A pattern, so the result is more than the bare
            // message text.
            return ExtraTopLevelOperators
                .PrintFormatToString(
                    new PrintfFormat<FSharpFunc<SemanticError, string>, Unit, string, string, SemanticError>("%+A"))
                .Invoke(this);
        }

        /// <summary>
        /// Ordinal comparison is case-sensitive and ignores culture; any instance sorts after null,
        /// and two null messages compare equal.
        /// </summary>
        public int CompareTo(SemanticError? obj)
        {
            if (obj is not null)
            {
                return string.CompareOrdinal(messageText, obj.messageText);
            }

            return 1;
        }

        public int CompareTo(object obj)
        {
            // The cast throws InvalidCastException for an argument that is not a SemanticError; a
            // null argument falls through to the null branch and returns 1.
            return CompareTo((SemanticError)obj);
        }

        /// <summary>
        /// comp is never used, so this ordering matches CompareTo(SemanticError).
        /// </summary>
        public int CompareTo(object obj, IComparer comp)
        {
            SemanticError semanticError = (SemanticError)obj;
            if (semanticError is not null)
            {
                return string.CompareOrdinal(messageText, semanticError.messageText);
            }

            return 1;
        }

        public int GetHashCode(IEqualityComparer comp)
        {
            int tHash = 0;
            // tHash is always 0, so both shift terms add nothing and the result is the fixed
            // constant plus the message's hash; a null message therefore hashes to exactly
            // -1640531527.
            int tHash2 = (-1640531527 + (((tHash << 6) + (tHash >> 2)) + ((messageText == null) ? 0 : messageText.GetHashCode())));
            return tHash2;
        }

        public sealed override int GetHashCode()
        {
            return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// comp is ignored; this ordinal test agrees with CompareTo returning 0 and with the hash.
        /// </summary>
        public bool Equals(SemanticError? obj, IEqualityComparer comp)
        {
            if (obj is not null)
            {
                return string.Equals(messageText, obj.messageText);
            }

            return false;
        }

        public bool Equals(object obj, IEqualityComparer comp)
        {
            return obj is SemanticError semanticError2 && Equals(semanticError2, comp);
        }

        public bool Equals(SemanticError? obj)
        {
            if (obj is not null)
            {
                return string.Equals(messageText, obj.messageText);
            }

            return false;
        }

        public sealed override bool Equals(object? obj)
        {
            // Returns false for null and for any object that is not a SemanticError.
            return obj is SemanticError semanticError && Equals(semanticError);
        }
    }

    /// <summary>
    /// The names are joined with ", ", as in error_withValues_notMember.
    /// </summary>
    public static string error_missing_type_anotations(FSharpList<string> names) => ExtraTopLevelOperators
        .PrintFormatToString(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("Variables are missing a type annotation: %s")).Invoke(string.Join(", ", names));

    public static string error_variable_is_not_mutable(string name) => ExtraTopLevelOperators
        .PrintFormatToString(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("Cannot modify variable '%s' because it is not mutable")).Invoke(name);

    public static string error_withValues_notRecord(DynamicType ty) => ExtraTopLevelOperators
        .PrintFormatToString(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string>("Cannot use 'with' on a value of type %s, which is not a record type")).Invoke(nameOfType(ty));

    /// <summary>
    /// message is returned unchanged unless exactly one side is Unit. For example, if expected is
    /// Unit and actual is not, the text becomes "Expected no return value but got a return value of
    /// type X". If expected is not Unit and actual is Unit, it names expected instead and says no
    /// value was returned.
    /// </summary>
    public static string error_function_returnType(DynamicType expected, DynamicType actual, string message)
    {
        if (expected.Tag == Types.DynamicType.Tags.Unit)
        {
            return actual.Tag == Types.DynamicType.Tags.Unit
                ? message
                : ExtraTopLevelOperators
                    .PrintFormatToString(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string>(
                        "Expected no return value but got a return value of type %s")).Invoke(nameOfType(actual));
        }

        return actual.Tag != Types.DynamicType.Tags.Unit
            ? message
            : ExtraTopLevelOperators
                .PrintFormatToString(new PrintfFormat<FSharpFunc<string, string>, Unit, string, string>(
                    "Expected return type %s, but got no return value")).Invoke(nameOfType(expected));
    }

    /// <summary>
    /// The general text is built before the call, even when error_function_returnType replaces it.
    /// </summary>
    public static string error_return_statement_type_mismatch(DynamicType expected, DynamicType actual) =>
        error_function_returnType(expected, actual, ExtraTopLevelOperators
                .PrintFormatToString(new PrintfFormat<FSharpFunc<string,FSharpFunc<string, string>>, Unit, string, string,Tuple<string, string>>(
                "Expected return type %s, but got a return value of type %s"))
            .Invoke(nameOfType(expected)).Invoke(nameOfType(actual)));

    /// <summary>
    /// The type name fills the first placeholder and the comma-joined members fill the second; an
    /// empty list leaves the text after the colon blank.
    /// </summary>
    public static string error_withValues_notMember(FSharpList<string> members, DynamicType ty) => ExtraTopLevelOperators
        .PrintFormatToString(new PrintfFormat<FSharpFunc<string,FSharpFunc<string, string>>, Unit, string, string,Tuple<string, string>>("Fields are not part of the record type %s: %s")).Invoke(nameOfType(ty)).Invoke(string.Join(", ", members));
    
    /// <summary>
    /// A null actual gets its own message, which names only expected; otherwise actual is named
    /// before expected.
    /// </summary>
    public static string error_not_assignable(DynamicType expected, DynamicType actual) =>
        actual.IsNull
            ? ExtraTopLevelOperators
                .PrintFormatToString(new PrintfFormat<FSharpFunc<string,string>, Unit, string, string>(
                    "Cannot assign null to non-nullable type %s")).Invoke(nameOfType(expected))
            : ExtraTopLevelOperators
                .PrintFormatToString(new PrintfFormat<FSharpFunc<string,FSharpFunc<string, string>>, Unit, string, string,Tuple<string, string>>(
                    "Cannot assign value of type %s to variable of type %s"))
                .Invoke(nameOfType(actual)).Invoke(nameOfType(expected));

    /// <summary>
    /// The field name comes first and the type name second, each in quotes.
    /// </summary>
    public static string error_access_field_of_nullable(DynamicType ty, string field) =>
        ExtraTopLevelOperators
            .PrintFormatToString(new PrintfFormat<FSharpFunc<string,FSharpFunc<string, string>>, Unit, string, string,Tuple<string, string>>(
                "Cannot access member '%s' of nullable type '%s'. Use the null-safe access operator (?.) to safely access nullable fields."))
            .Invoke(field).Invoke(nameOfType(ty));
}
