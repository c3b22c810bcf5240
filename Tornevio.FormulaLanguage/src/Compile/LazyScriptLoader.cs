/*
 * Parses a forest of named script trees from a path the first time they are needed, then serves
 * them through a read-only wrapper. The cached trees feed procedure inlining, a compiled backend
 * and an interpreted backend. The compiled code is built once and shared by every compiled state,
 * while each interpreted state is built fresh. ProcedureProvider reads the cached field directly,
 * so the trees must already be loaded before it runs.
 */
using System;
using System.Collections.Generic;

using Tornevio.FormulaLanguage.Parse;
using Tornevio.FormulaLanguage.Run;
using Tornevio.FormulaLanguage.Tree;

namespace Tornevio.FormulaLanguage.Compile
{
    public class LazyScriptLoader
    {
        private readonly string _path;
        /// <summary>
        /// Null until Trees is first read; ProcedureProvider reads this field without triggering a
        /// load.
        /// </summary>
        private IDictionary<string, Node> _trees;
        /// <summary>
        /// Built from Trees on the first compiled request and reused for all later ones.
        /// </summary>
        private CompiledCode _compiledCode;

        public LazyScriptLoader(string path)
        {
            _path = path;
        }

        public IDictionary<string, Node> Trees
        {
            // If LoadForest throws, nothing is assigned, so the next read parses again.
            get { return _trees ?? (_trees = LoadForest()); }
        }

        public Node InlineProcedures(string scriptName)
        {
            // Trees[scriptName] is evaluated before Substitution can call the provider, so _trees
            // is loaded by then. An unknown scriptName throws KeyNotFoundException here rather
            // than ProcedureNotFoundException. Each call passes its own new empty set.
            return Substitution.InlineProcedures(Trees[scriptName], ProcedureProvider, new HashSet<string>());
        }

        public IExecutionState CreateNewStateCompiled(bool allowExtraVariables)
        {
            if (_compiledCode == null)
            {
                _compiledCode = new CompiledCode(Trees);
            }

            // Each call gets a new instance from the shared compiled code.
            return _compiledCode.CreateInstance(allowExtraVariables); 
        }

        public IExecutionState CreateNewStateInterpreted()
        {
            // Nothing but Trees is cached on this path, so each call builds a new interpreted
            // state.
            return new ScriptStateInterpreted(Trees);
        }

        private IDictionary<string, Node> LoadForest()
        {
            // The wrapper stops callers of Trees from adding, removing or replacing scripts.
            return new ReadOnlyDictionary<string, Node>(Parser.ParseForest(_path));
        }

        private Node ProcedureProvider(string s, LexLocation location, string path)
        {
            try
            {
                // A missing name becomes ProcedureNotFoundException, which carries the name,
                // location and path of the reference.
                return _trees[s];
            }
            catch (KeyNotFoundException)
            {
                throw new ProcedureNotFoundException(s, location, path);
            }
        }


        #region Nested type: ReadOnlyDictionary

        /// <summary>
        /// Wraps the given dictionary without copying it. Reads pass straight through, every
        /// mutating member throws InvalidOperationException, and IsReadOnly reports true.
        /// </summary>
        private class ReadOnlyDictionary<TK, TE> : IDictionary<TK, TE>
        {
            private readonly IDictionary<TK, TE> _content;

            public ReadOnlyDictionary(IDictionary<TK, TE> content)
            {
                _content = content;
            }

            public IEnumerator<KeyValuePair<TK, TE>> GetEnumerator()
            {
                return _content.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }

            public void Add(KeyValuePair<TK, TE> item)
            {
                throw new InvalidOperationException();
            }

            public void Clear()
            {
                throw new InvalidOperationException();
            }

            public bool Contains(KeyValuePair<TK, TE> item)
            {
                return _content.Contains(item);
            }

            public void CopyTo(KeyValuePair<TK, TE>[] array, int arrayIndex)
            {
                _content.CopyTo(array, arrayIndex);
            }

            public bool Remove(KeyValuePair<TK, TE> item)
            {
                throw new InvalidOperationException();
            }

            public int Count
            {
                get { return _content.Count; }
            }

            public bool IsReadOnly
            {
                get { return true; }
            }

            public bool ContainsKey(TK key)
            {
                return _content.ContainsKey(key);
            }

            public void Add(TK key, TE value)
            {
                throw new InvalidOperationException();
            }

            public bool Remove(TK key)
            {
                throw new InvalidOperationException();
            }

            public bool TryGetValue(TK key, out TE value)
            {
                return _content.TryGetValue(key, out value);
            }

            public TE this[TK key]
            {
                get { return _content[key]; }
                set { throw new InvalidOperationException(); }
            }

            public ICollection<TK> Keys
            {
                get { return _content.Keys; }
            }

            public ICollection<TE> Values
            {
                get { return _content.Values; }
            }
        }

        #endregion
    }
}
