/*
 * Turns source streams into emitted modules by running them through lexing, parsing, semantic
 * checking and emitting, in that order. Each stage's output feeds the next, and the first stage
 * that reports errors ends the run with that stage's errors. A successful run collects the emitted
 * modules into a map under the entry name "main". When an output path is given, it also writes
 * that result to a file.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Core;
using static DyScriptCompiler.Module;

namespace DyScriptCompiler
{
    public static class Compiler
    {
        /// <summary>
        /// Pairs a module definition with a flag, both passed unchanged to
        /// Semant.SemantExternalModule during semantic checking.
        /// </summary>
        [Serializable]
        public sealed record CompilerModuleInput
        {
            internal readonly DyModule moduleDefinition;
            internal readonly bool includeAsCore;

            public DyModule module_definition => moduleDefinition;
            public bool include_as_core => includeAsCore;

            public CompilerModuleInput(DyModule module_definition, bool include_as_core)
            {
                moduleDefinition = module_definition;
                includeAsCore = include_as_core;
            }
        }

        /// <summary>
        /// Holds everything Compile needs; the snake_case properties read the internal fields set
        /// once by the constructor.
        /// </summary>
        [Serializable]
        public sealed record CompilerInput
        {
            /// <summary>
            /// Each stream is paired with a string and handed whole to Lexer.beginLexing, one lexer
            /// run per pair.
            /// </summary>
            internal readonly FSharpList<(Stream, string)> sourceFiles;
            /// <summary>
            /// None (null in C#) skips writing to a file, and Some holds the path passed to
            /// BinaryEmitter.write_to_file.
            /// </summary>
            internal readonly FSharpOption<string> outputFile;
            internal readonly bool enableDebug;
            internal readonly FSharpList<CompilerModuleInput> externalModules;

            public FSharpList<(Stream, string)> source_files => sourceFiles;
            public FSharpOption<string> output_file => outputFile;
            public bool enable_debug => enableDebug;
            public FSharpList<CompilerModuleInput> external_modules => externalModules;

            public CompilerInput(FSharpList<(Stream, string)> source_files, FSharpOption<string> output_file, bool enable_debug, FSharpList<CompilerModuleInput> external_modules)
            {
                sourceFiles = source_files;
                outputFile = output_file;
                enableDebug = enable_debug;
                externalModules = external_modules;
            }
        }

        [Serializable]
        public sealed record CompilerOutput
        {
            internal readonly string entryPoint;
            /// <summary>
            /// Keyed by each module's moduleName, as built in Finalise.
            /// </summary>
            internal readonly FSharpMap<string, Emitter.EmitModule> moduleMap;

            public string entry => entryPoint;
            public FSharpMap<string, Emitter.EmitModule> modules => moduleMap;

            public CompilerOutput(string entry, FSharpMap<string, Emitter.EmitModule> modules)
            {
                entryPoint = entry;
                moduleMap = modules;
            }
        }

        /// <summary>
        /// Wraps one message string, whether it came from the lexer, parser, semantic checker,
        /// emitter or file writer.
        /// </summary>
        [Serializable]
        public sealed record CompilerError
        {
            internal readonly string sourceText;

            public string source => sourceText;

            public CompilerError(string source)
            {
                sourceText = source;
            }
        }

        /// <summary>
        /// Turns a result into Some of its error, or null (F# None) when it is Ok, so callers can
        /// filter out successes with a null check.
        /// </summary>
        static FSharpOption<TError> ExtractError<TOk, TError>(FSharpResult<TOk, TError> result)
        {
            return result.IsError ? FSharpOption<TError>.Some(result.ErrorValue) : null;
        }

        /// <summary>
        /// Lexes every source before checking any of them, so a failing run reports the errors from
        /// all files at once, not just the first.
        /// </summary>
        static FSharpResult<FSharpList<Lexer.LexerState>, FSharpList<CompilerError>> Lex(CompilerInput input)
        {
            var lexers = ListModule.OfSeq(input.sourceFiles.Select(source => Lexer.beginLexing(source)));

            var errors = ListModule.OfSeq(lexers
                .Select(lexer => ExtractError(lexer))
                .Where(error => error != null)
                .Select(error => error.Value));

            // Any single lexer error fails the whole stage, even if the other files lexed cleanly.
            if (errors.Length > 0)
            {
                return FSharpResult<FSharpList<Lexer.LexerState>, FSharpList<CompilerError>>.NewError(
                    ListModule.OfSeq(errors.Select(error => new CompilerError(error.message))));
            }

            // This branch runs only when no lexer failed, so the filter keeps every lexer state in
            // source order.
            return FSharpResult<FSharpList<Lexer.LexerState>, FSharpList<CompilerError>>.NewOk(
                ListModule.OfSeq(lexers.Where(lexer => lexer.IsOk).Select(lexer => lexer.ResultValue)));
        }

        /// <summary>
        /// Follows the same pattern as Lex: it parses every lexer state and gathers all parser
        /// errors before it fails.
        /// </summary>
        static FSharpResult<FSharpList<AST.Program>, FSharpList<CompilerError>> Parse(FSharpList<Lexer.LexerState> lexers)
        {
            var asts = ListModule.OfSeq(lexers.Select(lexer => Parser.Parse(lexer)));

            var errors = ListModule.OfSeq(asts
                .Select(parser => ExtractError(parser))
                .Where(error => error != null)
                .Select(error => error.Value));

            if (errors.Length > 0)
            {
                return FSharpResult<FSharpList<AST.Program>, FSharpList<CompilerError>>.NewError(
                    ListModule.OfSeq(errors.Select(error => new CompilerError(error.message))));
            }

            return FSharpResult<FSharpList<AST.Program>, FSharpList<CompilerError>>.NewOk(
                ListModule.OfSeq(asts.Where(parser => parser.IsOk).Select(parser => parser.ResultValue)));
        }

        /// <summary>
        /// The semantic checker sees all parsed programs together with the external modules, and it
        /// returns one result for the whole set rather than one per program.
        /// </summary>
        static FSharpResult<Semant.SemantResult, FSharpList<CompilerError>> CheckSemantics(FSharpList<AST.Program> trees, FSharpList<CompilerModuleInput> externalModules)
        {
            var externals = ListModule.OfSeq(externalModules.Select(module => new Semant.SemantExternalModule(module.moduleDefinition, module.includeAsCore)));
            var result = Semant.semanticsWithExternalModules(trees, externals);

            // Each semantic error becomes a CompilerError with its message, as Lex maps lexer errors.
            if (result.IsError)
            {
                return FSharpResult<Semant.SemantResult, FSharpList<CompilerError>>.NewError(
                    ListModule.OfSeq(result.ErrorValue.Select(error => new CompilerError(error.message))));
            }

            return FSharpResult<Semant.SemantResult, FSharpList<CompilerError>>.NewOk(result.ResultValue);
        }

        /// <summary>
        /// Each semantic tree is emitted on its own against the same full module list, and errors
        /// are gathered from every tree.
        /// </summary>
        static FSharpResult<FSharpList<Emitter.EmitModule>, FSharpList<CompilerError>> Emit(FSharpList<DyModule> modules, FSharpList<SemTree.Tree> trees)
        {
            var results = ListModule.OfSeq(trees.Select(tree => Emitter.emit(modules, tree)));

            var errors = ListModule.OfSeq(results
                .Select(result => ExtractError(result))
                .Where(error => error != null)
                .Select(error => error.Value));

            if (errors.Length > 0)
            {
                // Emitter errors are already plain strings, so they are wrapped directly, with no
                // message field to read.
                return FSharpResult<FSharpList<Emitter.EmitModule>, FSharpList<CompilerError>>.NewError(
                    ListModule.OfSeq(errors.Select(error => new CompilerError(error))));
            }

            return FSharpResult<FSharpList<Emitter.EmitModule>, FSharpList<CompilerError>>.NewOk(
                ListModule.OfSeq(results.Where(result => result.IsOk).Select(result => result.ResultValue)));
        }

        static CompilerOutput Finalise(FSharpList<Emitter.EmitModule> modules)
        {
            // Map.Add replaces an existing key, so if two modules share a name, the one later in
            // the list wins.
            return new CompilerOutput(
                "main",
                modules.Aggregate(MapModule.Empty<string, Emitter.EmitModule>(), (map, module) => map.Add(module.moduleName, module)));
        }

        /// <summary>
        /// Lexing, parsing, semantic checking and emitting run strictly in this order, because each
        /// stage consumes the previous one's result. An error return at any step skips all later
        /// stages.
        /// </summary>
        public static FSharpResult<CompilerOutput, FSharpList<CompilerError>> Compile(CompilerInput input)
        {
            var lexed = Lex(input);
            if (lexed.IsError) return FSharpResult<CompilerOutput, FSharpList<CompilerError>>.NewError(lexed.ErrorValue);

            var parsed = Parse(lexed.ResultValue);
            if (parsed.IsError) return FSharpResult<CompilerOutput, FSharpList<CompilerError>>.NewError(parsed.ErrorValue);

            var checkedResult = CheckSemantics(parsed.ResultValue, input.externalModules);
            if (checkedResult.IsError) return FSharpResult<CompilerOutput, FSharpList<CompilerError>>.NewError(checkedResult.ErrorValue);

            var semantResult = checkedResult.ResultValue;
            // The module list and the tree list both come from the semantic result, so the emitter
            // sees the checker's view of the modules, not the raw inputs.
            var emitted = Emit(semantResult.moduleList, semantResult.treeList);
            if (emitted.IsError) return FSharpResult<CompilerOutput, FSharpList<CompilerError>>.NewError(emitted.ErrorValue);

            var output = Finalise(emitted.ResultValue);

            // The output is only written to a file after every stage has succeeded.
            if (input.outputFile != null)
            {
                var written = BinaryEmitter.write_to_file(input.outputFile.Value, output.entryPoint, output.moduleMap);
                if (written.IsError)
                {
                    // A failed write is reported as a one-element error list, which matches the
                    // list shape of the other stages.
                    return FSharpResult<CompilerOutput, FSharpList<CompilerError>>.NewError(
                        FSharpList<CompilerError>.Cons(new CompilerError(written.ErrorValue), FSharpList<CompilerError>.Empty));
                }
            }

            // The same output is returned whether or not it was written to a file.
            return FSharpResult<CompilerOutput, FSharpList<CompilerError>>.NewOk(output);
        }
    }
}
