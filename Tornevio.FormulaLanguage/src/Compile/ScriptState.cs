using Tornevio.FormulaLanguage.Run;
using Tornevio.FormulaLanguage.Tree;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace Tornevio.FormulaLanguage.Compile
{
    /// <summary>
    /// Variables declared by the script live as nullable fields of a generated instance; a null
    /// field counts as an absent key, so the dictionary only shows assigned variables.
    /// </summary>
    public class ScriptStateCompiled : IExecutionState, IDictionary<string, FlVariant>
    {
        private readonly object _instance;
        private readonly IDictionary<string, MethodInfo> _methods;
        private readonly IDictionary<string, FieldInfo> _fields;
        /// <summary>
        /// Stays null when extra variables are not allowed; every member checks for null before
        /// touching it.
        /// </summary>
        private readonly Dictionary<string, FlVariant> _extra;
#region Constructors and public methods

        public ScriptStateCompiled(Type type, IDictionary<string, MethodInfo> methods, IDictionary<String, FieldInfo> fields, bool allowExtraVariables)
        {
            _instance = Activator.CreateInstance(type);
            _methods = methods;
            _fields = fields;
            if (allowExtraVariables)
            {
                _extra = new Dictionary<string, FlVariant>();
            }
        }
        public FlVariant? Run(string path, TextWriter tw = null)
        {
            if (tw == null)
            {
                // Output written by the script is discarded when no writer is given.
                tw = new StreamWriter(Stream.Null);
            }
            object res;
            try
            {
                res = _methods[path].Invoke(_instance, new object[]{tw});
            }
            catch (TargetInvocationException e)
            {
                // The script's own error, as the interpreted state raises it.
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            // A method returning null means the script produced no value.
            return res == null ? null : (FlVariant?)res;
        }
#endregion

#region IDictionary<string, FlVariant>

        IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IEnumerator<KeyValuePair<string, FlVariant>> GetEnumerator()
        {
            return new Enumerator(this);
        }

        private class Enumerator : IEnumerator<KeyValuePair<string, FlVariant>>, IEnumerator
        {
            private readonly object _instance;
            private bool _isOnFieldEnumerator = true;
            private readonly IEnumerator<KeyValuePair<string, FieldInfo>> _fieldEnumerator;
            private readonly IEnumerator<KeyValuePair<string, FlVariant>> _extraEnumerator;

#region Constructors and public methods
            public Enumerator(ScriptStateCompiled state)
            {
                _instance = state._instance;
                _fieldEnumerator = state._fields.GetEnumerator();
                if(state._extra != null)
                    // ReSharper disable once IteratorMethodResultIsIgnored
                    _extraEnumerator = state._extra.GetEnumerator();
            }
#endregion

            public void Dispose()
            {
            }

            /// <summary>
            /// Skips fields whose value is null so only assigned variables are yielded, then moves
            /// on to the extra variables once the fields run out.
            /// </summary>
            public bool MoveNext()
            {
                KeyValuePair<string, FieldInfo> kv;
                FlVariant? val;
                do
                {
                    _isOnFieldEnumerator = _fieldEnumerator.MoveNext();
                    if (!_isOnFieldEnumerator)
                    {
                        break;
                    }
                    kv = _fieldEnumerator.Current;
                    val = (FlVariant?)kv.Value.GetValue(_instance);
                } while (val == null);
                // After the field enumerator is exhausted, each further call advances the extra
                // enumerator instead.
                return _isOnFieldEnumerator || (_extraEnumerator != null && _extraEnumerator.MoveNext());
            }

            public void Reset()
            {
                _isOnFieldEnumerator = true;
                _fieldEnumerator.Reset();
                if (_extraEnumerator != null)
                {
                    _extraEnumerator.Reset();
                }
            }

            public KeyValuePair<string, FlVariant> Current
            {
                get
                {
                    if (_isOnFieldEnumerator)
                    {
                        var kv = _fieldEnumerator.Current;
                        // Safe to unwrap because MoveNext only stops on a field with a non-null
                        // value.
                        return new KeyValuePair<string, FlVariant>(kv.Key, ((FlVariant?)kv.Value.GetValue(_instance)).Value);
                    }
                    else
                    {
                        if (_extraEnumerator == null)
                            throw new InvalidOperationException();
                        return _extraEnumerator.Current;
                    }
                }
            }

            object IEnumerator.Current
            {
                get { return Current; }
            }
        }

        public void Add(KeyValuePair<string, FlVariant> item)
        {
            Add(item.Key, item.Value);
        }

        /// <summary>
        /// Setting each field to null removes that variable without touching the instance's field
        /// set.
        /// </summary>
        public void Clear()
        {
            if (_extra != null)
            {
                _extra.Clear();
            }
            foreach (var field in _fields)
            {
                field.Value.SetValue(_instance, null);
            }
        }

        public bool Contains(KeyValuePair<string, FlVariant> item)
        {
            FieldInfo fi;
            if (_fields.TryGetValue(item.Key, out fi))
            {
                var value = (FlVariant?)fi.GetValue(_instance);
                // Nullable equality, so an unassigned field never matches an item's value.
                return value == item.Value;
            }
            return _extra != null && ((ICollection<KeyValuePair<string, FlVariant>>)_extra).Contains(item);
        }

        public void CopyTo(KeyValuePair<string, FlVariant>[] array, int arrayIndex)
        {
            int i = arrayIndex;
            foreach (var kv in this)
            {
                array[i++] = kv;
            }
        }

        public bool Remove(KeyValuePair<string, FlVariant> item)
        {
            FieldInfo fi;
            if (_fields.TryGetValue(item.Key, out fi))
            {
                var value = (FlVariant?)fi.GetValue(_instance);
                // A pair is removed only when the stored value matches, as ICollection requires.
                if (value != item.Value)
                {
                    return false;
                }
                fi.SetValue(_instance, null);
                return true;
            }
            return _extra != null && ((ICollection<KeyValuePair<string, FlVariant>>)_extra).Remove(item);
        }

        /// <summary>
        /// Computed by enumerating, because unassigned fields must be excluded; this is linear in
        /// the number of fields.
        /// </summary>
        public int Count
        {
            get
            {
                var count = 0;
                using (var enumerator = GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        count++;
                    }
                }
                return count;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool ContainsKey(string key)
        {
            FieldInfo fi;
            if (_fields.TryGetValue(key, out fi))
            {
                return ((FlVariant?)fi.GetValue(_instance)) != null;
            }
            return _extra != null && _extra.ContainsKey(key);
        }

        public void Add(string key, FlVariant value)
        {
            FieldInfo fi;
            if (_fields.TryGetValue(key, out fi))
            {
                // A declared field that already holds a value counts as an existing key, matching
                // Dictionary semantics.
                if (((FlVariant?)fi.GetValue(_instance)) != null)
                {
                    throw new ArgumentException("Key already exists");
                }
                fi.SetValue(_instance, value);
                return;
            }
            // Names that are not declared fields can only be stored when extra variables are
            // allowed.
            if (_extra == null)
            {
                throw new InvalidOperationException("Extra variables are not allowed");
            }
            _extra.Add(key, value);
        }

        public bool Remove(string key)
        {
            FieldInfo fi;
            if (_fields.TryGetValue(key, out fi))
            {
                if (((FlVariant?) fi.GetValue(_instance)) == null)
                {
                    return false;
                }
                fi.SetValue(_instance, null);
                return true;
            }
            return _extra != null && _extra.Remove(key);
        }

        public bool TryGetValue(string key, out FlVariant value)
        {
            value = default(FlVariant);
            FieldInfo fi;
            if (_fields.TryGetValue(key, out fi))
            {
                var stored = (FlVariant?) fi.GetValue(_instance);
                if (stored == null)
                {
                    return false;
                }
                value = stored.Value;
                return true;
            }
            return _extra != null && _extra.TryGetValue(key, out value);
        }

        public FlVariant this[string key]
        {
            get
            {
                FieldInfo fi;
                if (_fields.TryGetValue(key, out fi))
                {
                    var value = (FlVariant?) fi.GetValue(_instance);
                    if (value == null)
                    {
                        throw new KeyNotFoundException(key);
                    }
                    return value.Value;
                }
                if (_extra == null)
                {
                    throw new KeyNotFoundException(key);
                }
                return _extra[key];
            }
            set
            {
                FieldInfo fi;
                if (_fields.TryGetValue(key, out fi))
                {
                    // The indexer overwrites regardless of the current value, unlike Add.
                    fi.SetValue(_instance, value);
                }
                else if (_extra != null)
                {
                    _extra[key] = value;
                }
                else
                {
                    throw new InvalidOperationException("Extra variables are not allowed");
                }
            }
        }

        public ICollection<string> Keys
        {
            get
            {
                // Keys and Values are snapshots; later changes to the state are not reflected in
                // them.
                return this.Select(kv => kv.Key).ToList();
            }
        }

        public ICollection<FlVariant> Values
        {
            get
            {
                return this.Select(kv => kv.Value).ToList();
            }
        }

#endregion
    }

    /// <summary>
    /// Variables are stored in the dictionary this class derives from, and the interpreter reads
    /// and writes them through it.
    /// </summary>
    public class ScriptStateInterpreted : Dictionary<string, FlVariant>, IExecutionState, IDictionary<string, FlVariant>
    {
        private readonly Interpreter _interpreter;
        private readonly IDictionary<string, Node> _trees;

        #region Constructors and public methods
        public ScriptStateInterpreted(IDictionary<string, Node> trees)
        {
            _trees = trees;
            // The numeric argument is passed to the interpreter unchanged, alongside this state
            // and the procedure provider.
            _interpreter = new Interpreter(this, DefaultProcedureProvider, 1000000);
        }
        public FlVariant? Run(string path, TextWriter tw)
        {
            return _interpreter.Run(_trees[path], tw).ReturnValue;
        }
        #endregion

        /// <summary>
        /// Resolves a called procedure by its name in the same tree map and turns a missing name
        /// into a ProcedureNotFoundException carrying the call location.
        /// </summary>
        private Node DefaultProcedureProvider(string s, Parse.LexLocation location, string path)
        {
            try
            {
                return _trees[s];
            }
            catch (KeyNotFoundException)
            {
                throw new ProcedureNotFoundException(s, location, path);
            }
        }
    }
}
