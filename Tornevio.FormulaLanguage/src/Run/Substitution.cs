/*
 * Rewrites syntax trees of the formula language, rebuilding `Node` objects instead of editing them
 * in place. It tags leaves with a file name and call nodes with a lookup path. It does small
 * algebraic rewrites: dropping zeros, re-associating operators, reordering and inverting
 * conditionals. It turns condition trees into propositions and back, so `If`/`IfElse` conditions
 * can be simplified, or branches that can never run can be pruned. It inlines procedures by
 * replacing each call with the callee's body, and turns a call used as a value into statements
 * placed before the statement that uses it. Those statements assign to fresh `__fN`/`__cN`
 * variables, whose names are recorded in a caller-owned collection.
 */
namespace Tornevio.FormulaLanguage.Run
{
    using Parse;
    using Tree;
    using System;
    using Facts;
    using System.Linq;
    using System.Collections.Generic;
    using System.IO;

    public static class Substitution
    {
        /// <summary>
        /// Adds file name to leaves.
        /// </summary>
        public static ITree AddFileName(this ITree tree, string fileName)
        {
            // A leaf gets the name through `SetFileName`; every node on the way down is rebuilt
            // with the same name and its rewritten children.
            if (tree is Leaf)
                return ((Leaf)tree).SetFileName(fileName);
            var node = (Node)tree;
            return new Node(node.Name,
                node.Children.Select(c => c.AddFileName(fileName)));
        }

        /// <summary>
        /// Rebuilds the tree so that each `Call` node keeps only its first child, followed by a new
        /// leaf holding `path`, which `CalleeName` later combines with the called name. Nothing
        /// below a `Call` node is visited.
        /// </summary>
        public static ITree AddPathInfo(this ITree tree, string path)
        {
            if (tree is Leaf)
                return tree;
            var node = (Node)tree;
            if (node.Name != NodeName.Call)
            {
                return new Node(node.Name,
                    node.Children.Select(c => c.AddPathInfo(path)));
            }
            return new Node(node.Name, node.Children[0], new Leaf(path));
        }

        /// <summary>
        /// The name a Call node calls: a second child is the path added by AddPathInfo, under
        /// which the name is looked up.
        /// </summary>
        internal static string CalleeName(this Node call)
        {
            var name = call.AsIdentifier();
            // With a path child the name becomes `Path.Combine(path, name)`; for example, "lib"
            // and "f" give "lib" and "f" joined by the platform's directory separator.
            return call.Children.Count > 1 ? Path.Combine(call.Children[1].AsString(), name) : name;
        }

        /// <summary>
        /// Only a leaf boxing a `double` equal to 0 counts, so a leaf holding an integer 0 is not
        /// treated as zero; -0.0 counts because it compares equal to 0.
        /// </summary>
        private static bool IsZero(this ITree tree)
        {
            var leaf = tree as Leaf;
            return leaf != null
                && leaf.Value is double
                && ((double)leaf.Value) == 0;
        }

        /// <summary>
        /// Performs 0 + x => x etc. optimization
        /// </summary>
        public static Node EliminateZerosFromSums(this Node tree)
        {
            return (Node)EliminateZerosFromSums((ITree)tree);
        }

        /// <summary>
        /// Performs 0 + x => x etc. optimization
        /// </summary>
        public static ITree EliminateZerosFromSums(this ITree tree)
        {
            if (tree is Leaf)
                return tree;
            var node = (Node)tree;
            node = new Node(node.Name, node.Children.Select(EliminateZerosFromSums));
            switch (node.Name)
            {
            case NodeName.Add:
                // `0 + 0` folds to a fresh `0.0` leaf; if exactly one side is zero, the other side
                // is returned as it is.
                return node.Children[0].IsZero() && node.Children[1].IsZero() ? (ITree)new Leaf(0.0) :
                    node.Children[0].IsZero() ? node.Children[1] :
                    node.Children[1].IsZero() ? node.Children[0] :
                    node;
            case NodeName.Mul:
                // Multiplication by zero on either side folds the whole product to `0.0`,
                // discarding the other operand's subtree.
                return node.Children[0].IsZero() || node.Children[1].IsZero() ? (ITree)new Leaf(0.0) :
                    node;
            default:
                return node;
            }
        }

        /// <summary>
        /// Calls `values` up to twice per identifier. A null result keeps the identifier, because
        /// the null leaf falls through to `?? node` in `SubstituteVariablesWithTrees`.
        /// </summary>
        public static Node SubstituteVariables(this Node tree, Func<string, object> values)
        {
            return (Node)SubstituteVariablesWithTrees(tree, s => values(s) != null ? new Leaf(values(s)) : (Leaf)null);
        }

        /// <summary>
        /// An `Identifier` node is replaced as a whole by the tree `values` returns, and the
        /// substituted tree is not walked again. A null result leaves the identifier unchanged.
        /// Leaves are returned untouched.
        /// </summary>
        public static ITree SubstituteVariablesWithTrees(this ITree tree, Func<string, ITree> values)
        {
            if (tree is Leaf)
                return tree;
            var node = (Node)tree;
            if (node.Name != NodeName.Identifier)
            {
                return new Node(node.Name, node.Children.Select(c => c.SubstituteVariablesWithTrees(values)));
            }
            return values(node.AsIdentifier()) ?? node;
        }

        /// <summary>
        /// Folds a list of operands into nested binary nodes that group to the left, e.g. [a, b, c]
        /// with `And` gives `And(And(a, b), c)`; a single operand is returned without a wrapper. At
        /// least one operand is required.
        /// </summary>
        private static ITree MakeLeftAssoc(NodeName name, IList<ITree> children)
        {
            return children.Count == 1
                ? children[0]
                : (ITree)MakeLeftAssoc(name, children, children.Count - 1);
        }

        private static Node MakeLeftAssoc(NodeName name, IList<ITree> children, int childIndex)
        {
            return childIndex == 1
                ? new Node(name, children[0], children[1])
                : new Node(name, MakeLeftAssoc(name, children, childIndex - 1), children[childIndex]);
        }

        /// <summary>
        /// Constant propositions become `bool` leaves, and a literal yields the tree it wraps.
        /// `And`/`Or` of any arity become left-nested binary nodes. Any other proposition kind
        /// throws.
        /// </summary>
        public static ITree ToTree(this IProposition<ITree> proposition)
        {
            if (proposition.IsContradiction)
                return new Leaf(false);
            if (proposition.IsTautology)
                return new Leaf(true);
            if (proposition is Literal<ITree>)
                return ((Literal<ITree>)proposition).Content;
            if (proposition is Not<ITree>)
                return new Node(NodeName.Not, ToTree(((Not<ITree>)proposition).Inner));
            if (proposition is And<ITree>)
                return MakeLeftAssoc(NodeName.And, ((And<ITree>)proposition).Children.Select(ToTree).ToArray());
            if (proposition is Or<ITree>)
                return MakeLeftAssoc(NodeName.Or, ((Or<ITree>)proposition).Children.Select(ToTree).ToArray());
            throw new Exception();
        }

        /// <summary>
        /// A leaf must hold a `bool`: false becomes the empty `Or` and true the empty `And`. A node
        /// kind not listed, such as a comparison `x &lt; 3`, is kept whole as an opaque literal.
        /// </summary>
        public static IProposition<ITree> ToProposition(this ITree tree)
        {
            if (tree is Leaf)
                return !(bool)((Leaf)tree).Value
                    ? (IProposition<ITree>)new Or<ITree>()
                    : new And<ITree>();
            var node = (Node)tree;
            switch (node.Name)
            {
            case NodeName.Not:
                return new Not<ITree>(ToProposition(node.Children[0]));
            case NodeName.Or:
                return new Or<ITree>(node.Children.Select(ToProposition));
            case NodeName.And:
                return new And<ITree>(node.Children.Select(ToProposition));
            // `p ? q : r` is encoded as `(p && q) || (!p && r)`; the proposition for `p` is shared
            // by both disjuncts.
            case NodeName.Conditional:
                var p = ToProposition(node.Children[0]);
                var q = ToProposition(node.Children[1]);
                var r = ToProposition(node.Children[2]);
                return  new Or<ITree>(
                    new And<ITree>(p, q),
                    new And<ITree>(new Not<ITree>(p), r));
            default:
                return new Literal<ITree>(node);
            }
        }

        /// <summary>
        /// Simplifies conditions of a top-level `If`/`IfElse` and of nested `If`/`IfElse` reached
        /// directly as branches, starting with no known facts. Any other node, such as a `List`
        /// branch, ends the descent and is returned unchanged.
        /// </summary>
        public static ITree SimplifyIfElseConditions(this ITree tree)
        {
            return SimplifyIfElseConditions(tree, new And<ITree>());
        }

        private static ITree SimplifyIfElseConditions(this ITree tree, And<ITree> knownFacts)
        {
            if (tree is Leaf)
                return tree;
            var node = (Node)tree;

            if (node.Name != NodeName.If
                && node.Name != NodeName.IfElse)
                return node;

            var condition = node.Children[0].ToProposition();
            var positiveCondition = condition.ToCnf();
            var positiveConditionSimplified = positiveCondition.SimplifyCnfKnowing(knownFacts);
            // When simplifying yields the same CNF (by `==`), the original condition tree is kept
            // rather than rebuilt from the CNF, so its written form survives.
            var newCondition = positiveCondition == positiveConditionSimplified
                ? node.Children[0]
                : positiveConditionSimplified.ToTree();

            // The then-branch is simplified knowing the simplified positive condition. The
            // else-branch below gets the simplified CNF of the inverted condition.
            var newBranch1 = node.Children[1]
                .SimplifyIfElseConditions(positiveConditionSimplified);

            if (node.Name == NodeName.If)
                return new Node(node.Name, newCondition, newBranch1);

            var negativeCondition = condition.Invert().ToCnf();
            var negativeConditionSimplified = negativeCondition.SimplifyCnfKnowing(knownFacts);
            var newBranch2 = node.Children[2]
                .SimplifyIfElseConditions(negativeConditionSimplified);

            return new Node(node.Name, newCondition, newBranch1, newBranch2);
        }

        /// <summary>
        /// Prunes branches that cannot run, given the conditions of enclosing `If`/`IfElse` nodes.
        /// It returns null when nothing remains, so callers must handle a null result.
        /// </summary>
        public static ITree EliminateIfElseConditions(this ITree tree)
        {
            return EliminateIfElseConditions(tree, new And<ITree>());
        }

        private static ITree EliminateIfElseConditions(this ITree tree, And<ITree> knownFacts)
        {
            if (tree is Leaf)
                return tree;
            var node = (Node) tree;

            if (node.Name != NodeName.If
                && node.Name != NodeName.IfElse)
                return node;

            var condition = node.Children[0].ToProposition();
            var negativeCondition = condition.Invert();

            // Each branch's known facts are the outer facts extended with every CNF clause of its
            // condition; `Add(...).Item1` is taken as the extended collection. For example, inside
            // `if a`, a nested `if !a` gets facts `a, !a`, so its then-branch is unsatisfiable.
            var positiveKnowsFacts = new And<ITree>(condition.ToCnf().Children.Aggregate(knownFacts.Children, (s, f) => s.Add(f).Item1));
            var negativeKnowsFacts = new And<ITree>(negativeCondition.ToCnf().Children.Aggregate(knownFacts.Children, (s, f) => s.Add(f).Item1));

            var branch1Impossible = !positiveKnowsFacts.IsSatisfiable();
            var branch2Impossible = !negativeKnowsFacts.IsSatisfiable();

            ITree newBranch1 = null;
            ITree newBranch2 = null;
            if (!branch1Impossible)
                newBranch1 = node.Children[1]
                    .EliminateIfElseConditions(positiveKnowsFacts);
            if (node.Name != NodeName.If && !branch2Impossible)
                newBranch2 = node.Children[2]
                    .EliminateIfElseConditions(negativeKnowsFacts);

            // A branch that reduced to null is treated like an impossible one. For an `If` node,
            // the missing else only counts as impossible when the negated condition is
            // unsatisfiable.
            branch1Impossible = branch1Impossible || Equals(newBranch1, null);
            branch2Impossible = branch2Impossible || (node.Name != NodeName.If && Equals(newBranch2, null));

            if (branch1Impossible && branch2Impossible)
                return null;
            // If the else side cannot happen, the condition always holds, so the then-branch
            // replaces the whole statement without its test.
            if (branch2Impossible)
                return newBranch1;
            if (branch1Impossible)
                return node.Name != NodeName.If ? newBranch2 : (ITree)null;
            // An `IfElse` whose two surviving branches are equal collapses to one copy, because
            // the test no longer matters.
            if (node.Name != NodeName.If)
                return !newBranch1.Equals(newBranch2)
                    ? new Node(NodeName.IfElse, node.Children[0], newBranch1, newBranch2)
                    : newBranch1;
            return new Node(NodeName.If, node.Children[0], newBranch1);
        }

        /// <summary>
        /// Works statement by statement. Calls inside expressions are hoisted by
        /// `InlineFunctions`/`ReplaceCalls` into statements placed just before the statement that
        /// uses them. `usedVarNames` gains each temporary name created. An unlisted statement kind
        /// throws.
        /// </summary>
        public static Node InlineProcedures(this Node node,
            Func<string, LexLocation, string, Node> procedures, ICollection<string> usedVarNames)
        {
            switch (node.Name)
            {
            case NodeName.Print:
            case NodeName.Break:
            case NodeName.Continue:
            case NodeName.Error:
                return node;
            case NodeName.ReturnResult:
                return node.InlineFunctions(0, procedures, usedVarNames);
            case NodeName.If:
                // Branches are inlined first. Then calls in the condition are hoisted in front of
                // the whole `If`, so they run once, before the test.
                return new Node(node.Name, node.Children[0],
                    ((Node)node.Children[1]).InlineProcedures(procedures, usedVarNames))
                    .InlineFunctions(0, procedures, usedVarNames);
            case NodeName.IfElse:
                return new Node(node.Name, node.Children[0],
                    ((Node)node.Children[1]).InlineProcedures(procedures, usedVarNames),
                    ((Node)node.Children[2]).InlineProcedures(procedures, usedVarNames))
                    .InlineFunctions(0, procedures, usedVarNames);
            // Only the assigned value, child 1, is searched for calls; the target, child 0, is
            // left alone.
            case NodeName.Assign:
                return node.InlineFunctions(1,
                    procedures, usedVarNames);
            case NodeName.List:
                var children = new List<ITree>();
                // A child that inlines to a `List` is spliced in one level deep, so the block
                // stays flat instead of nesting lists.
                foreach (var c in node.Children.Select(c => ((Node) c).InlineProcedures(procedures, usedVarNames)))
                    if (c.Name != NodeName.List)
                        children.Add(c);
                    else
                        children.AddRange(c.Children);
                return new Node(node.Name, children);
            case NodeName.While:
            {
                var c = node.Children[0];
                var list = ((Node)node.Children[1]).InlineProcedures(procedures, usedVarNames);
                node = new Node(node.Name, c, list);
                // Hoisted statements for calls in the loop condition go both before the loop and
                // at the end of its body. That way the condition's value is recomputed before
                // every test, including the first.
                var replaced = c.ReplaceCalls(procedures, usedVarNames);
                if (Equals(null, replaced.Item2))
                    return node;
                c = replaced.Item1;
                list = MergeStatements(list, replaced.Item2);
                return MergeStatements(replaced.Item2, new Node(NodeName.While, c, list));
            }
            // A procedure call is replaced by the callee's body, without its trailing
            // ReturnResult. The callee is named as in ReplaceCalls.
            case NodeName.Call:
            {
                var leaf = (Leaf)node.Children[0];
                return new Node(NodeName.List,
                    procedures(node.CalleeName(), leaf.Location, leaf.FileName).RemoveReturn());
            }
            default:
                throw new Exception();
            }
        }

        /// <summary>
        /// Post-order rewrite: children are transformed first, then `f` is applied to the rebuilt
        /// node; leaves are passed to `f` too.
        /// </summary>
        public static ITree ApplyTransformation(this ITree tree, Func<ITree, ITree> f)
        {
            if (tree is Leaf)
                return f(tree);
            var node = (Node)tree;
            return f(new Node(
                node.Name,
                node.Children.Select(c => c.ApplyTransformation(f))));
        }

        /// <summary>
        /// Walks down the right spine of `tree` while nodes share `newPart`'s operator, and
        /// attaches `newPart`'s left operand at the bottom. For example, `a` and `b + c` give `(a +
        /// b) + c`.
        /// </summary>
        private static ITree AddRightmost(this ITree tree, Node newPart)
        {
            var node = tree as Node;
            if (!Equals(node, null)
                && node.Name == newPart.Name)
                return new Node(newPart.Name, node.Children[0],
                    node.Children[1].AddRightmost(newPart));
            return new Node(newPart.Name, new Node(newPart.Name, tree, newPart.Children[0]), newPart.Children[1]);
        }

        /// a op (b op c) => (a op b) op c
        /// where op in {+, *, %, ||, &&} becomes actually a left associative operator.
        public static ITree ChangeToNaturalAssociativity(this ITree tree)
        {
            if (tree is Leaf)
                return tree;
            var node = (Node)tree;
            if (node.Name != NodeName.Add
                && node.Name != NodeName.Mul
                && node.Name != NodeName.Mod
                && node.Name != NodeName.Or
                && node.Name != NodeName.And)
                return tree;
            // Only a right child with the same operator triggers the rewrite; one call on `a + (b
            // + (c + d))` yields `(a + b) + (c + d)`.
            var rightChild = node.Children[1] as Node;
            if (Equals(rightChild, null)
                || rightChild.Name != node.Name)
                return tree;
            return node.Children[0].AddRightmost(rightChild);
        }

        /// if a then (if c then d else e) else b => if !a then b else (if c then d else e)
        /// where b is not a conditional.
        public static ITree MakeConditionalAsSequence(this ITree tree)
        {
            if (tree is Leaf)
                return tree;
            var node = (Node) tree;
            if (node.Name != NodeName.Conditional)
                return tree;
            var condition = node.Children[0];
            var thn = node.Children[1];
            var els = node.Children[2];
            if (thn is Node)
            {
                var thnNode = (Node)thn;
                var elsNode = els as Node;
                if (thnNode.Name == NodeName.Conditional
                    && (Equals(elsNode, null) || elsNode.Name != NodeName.Conditional))
                {
                    // The condition is negated with `InvertCondition`, which can throw for node
                    // kinds it does not handle.
                    return new Node(node.Name, condition.InvertCondition(), els, thn);
                }
            }
            return tree;
        }

        /// <summary>
        /// Comparisons become their complements (`&lt;` to `&gt;=`, `==` to `!=`, and so on) and a
        /// `Not` is unwrapped. Leaves and other listed kinds are wrapped in `Not`. Any other node
        /// kind throws.
        /// </summary>
        public static ITree InvertCondition(this ITree tree)
        {
            if (tree is Leaf)
                return new Node(NodeName.Not, tree);
            var node = (Node)tree;
            switch (node.Name)
            {
            case NodeName.Identifier:
            case NodeName.Conditional:
            case NodeName.Call:
            case NodeName.Or:
            case NodeName.And:
                return new Node(NodeName.Not, tree);
            case NodeName.Not:
                return node.Children[0];
            case NodeName.Lt:
                return new Node(NodeName.Ge, node.Children);
            case NodeName.Gt:
                return new Node(NodeName.Le, node.Children);
            case NodeName.Le:
                return new Node(NodeName.Gt, node.Children);
            case NodeName.Ge:
                return new Node(NodeName.Lt, node.Children);
            case NodeName.Eq:
                return new Node(NodeName.Neq, node.Children);
            case NodeName.Neq:
                return new Node(NodeName.Eq, node.Children);
            default:
                throw new Exception();
            }
        }

        /// <summary>
        /// Null acts as "no statements": if both are null the result is null, and otherwise the
        /// non-null one is returned unchanged. Two statements always give a `List`, with `List`
        /// operands flattened one level, e.g. `List(s1, s2)` and `s3` give `List(s1, s2, s3)`.
        /// </summary>
        public static Node MergeStatements(Node a, Node b)
        {
            if (Equals(a, null)
                && Equals(b, null))
                return null;
            if (Equals(a, null))
                return b;
            if (Equals(b, null))
                return a;
            var childrenA = a.Name != NodeName.List ? (IEnumerable<ITree>)new[] { a } : a.Children;
            var childrenB = b.Name != NodeName.List ? (IEnumerable<ITree>)new[] { b } : b.Children;
            return new Node(NodeName.List, childrenA.Concat(childrenB));
        }

        /// <summary>
        /// A left fold over the pairwise overload, so nulls in the sequence are skipped and an
        /// empty or all-null sequence gives null.
        /// </summary>
        public static Node MergeStatements(IEnumerable<Node> nodes)
        {
            if (!nodes.Any())
                return null;
            var first = nodes.First();
            return nodes.Skip(1).Aggregate(first, MergeStatements);
        }

        /// <summary>
        /// Replaces calls in the chosen child and, if any statements were hoisted, returns them
        /// followed by the rebuilt statement. With no hoisted statements the original node is
        /// returned as is.
        /// </summary>
        private static Node InlineFunctions(this Node node,
            int childIndex, Func<string, LexLocation, string, Node> procedures, ICollection<string> usedVarNames)
        {
            var former = node.Children[childIndex];
            var res = former.ReplaceCalls(procedures, usedVarNames);
            former = res.Item1;
            if (res.Item2 == null)
                return node;
            var nodeChildren = node.Children.ToArray();
            nodeChildren[childIndex] = former;
            return MergeStatements(res.Item2, new Node(node.Name, nodeChildren));
        }

        /// <summary>
        /// Expects a `List` whose last child is a node; anything else throws, including an empty
        /// list, through the index -1. Only a trailing `ReturnResult` is dropped; earlier ones
        /// stay.
        /// </summary>
        private static IEnumerable<ITree> RemoveReturn(this Node node)
        {
            if (node.Name != NodeName.List)
                throw new Exception();
            var lastIndex = node.Children.Count - 1;
            if (node.Children[lastIndex] is Leaf)
                throw new Exception();
            var last = (Node)node.Children[lastIndex];
            var countToTake = node.Children.Count();
            if (last.Name == NodeName.ReturnResult)
                countToTake--;
            return node.Children.Take(countToTake);
        }

        private static bool IsReturnResult(this NodeName name)
        {
            if (name == NodeName.ReturnResult)
                return true;
            return false;
        }

        /// <summary>
        /// Picks the smallest i from 1 with `prefix + i` unused, e.g. "__f3" when "__f1" and "__f2"
        /// are taken. It records the name so later calls sharing the collection never reuse it.
        /// </summary>
        private static string MakeNewVarName(string prefix, ICollection<string> usedNames)
        {
            int i;
            for (i = 1; usedNames.Contains(prefix + i); i++)
            {
            }
            var nextName = prefix + i;
            usedNames.Add(nextName);
            return nextName;
        }

        /// <summary>
        /// Zero or several statements are wrapped in a `List`; exactly one is returned bare.
        /// </summary>
        private static Node MakeBlockIfNeeded(ICollection<Node> statements)
        {
            return statements.Count != 1
                ? new Node(NodeName.List, statements)
                : statements.First();
        }

        /// <summary>
        /// Returns the expression with calls replaced by temporaries, together with the statements
        /// that must run before it, or null when there are none.
        /// </summary>
        private static Tuple<ITree, Node> ReplaceCalls(this ITree tree,
            Func<string, LexLocation, string, Node> procedures, ICollection<string> usedVarNames)
        {
            var node = tree as Node;
            if (node == null)
                return Tuple.Create(tree, (Node)null);
            if (node.Name == NodeName.Call)
            {
                var leaf = (Leaf)node.Children[0];
                var name = node.CalleeName();
                // The callee must be a non-empty `List` whose last statement is `ReturnResult`. An
                // empty body or another last statement raises `NotAFunctionException`, and a
                // non-`List` body throws.
                var otherProcedure = procedures(name, leaf.Location, leaf.FileName);
                if (otherProcedure.Name != NodeName.List)
                    throw new Exception();
                var childCount = otherProcedure.Children.Count;
                if (childCount == 0)
                    throw new NotAFunctionException(name, leaf);
                var lastStatement = (Node)otherProcedure.Children[childCount - 1];
                if (!IsReturnResult(lastStatement.Name))
                    throw new NotAFunctionException(name, leaf);
                // For a callee body `[a; return e]` the hoisted statements are `[a; __f1 = e]`,
                // and the call's place in the expression becomes the identifier `__f1`.
                var newVarLeaf = new Leaf(MakeNewVarName("__f", usedVarNames)); // name of new variable
                var statementsToMerge = otherProcedure.Children.Take(childCount - 1)
                    .Select(c => (Node)c).Concat(new[]
                    {
                        new Node(NodeName.Assign, newVarLeaf, lastStatement.Children[0]),
                    }).ToArray();
                var mergedStatements = MakeBlockIfNeeded(statementsToMerge);
                return Tuple.Create((ITree)new Node(NodeName.Identifier, newVarLeaf), mergedStatements);
            }
            // Statements hoisted out of a branch may only run when that branch is chosen, so they
            // are guarded by an `If`/`IfElse` on the condition.
            if (node.Name == NodeName.Conditional)
            {
                var res = node.Children[0].ReplaceCalls(procedures, usedVarNames);
                var thenRes = node.Children[1].ReplaceCalls(procedures, usedVarNames);
                var elseRes = node.Children[2].ReplaceCalls(procedures, usedVarNames);
                var conditionRes = res.Item1;
                Node s1;
                if (thenRes.Item2 == null && elseRes.Item2 == null)
                {
                    conditionRes = res.Item1;
                    s1 = null;
                }
                else
                {
                    // When any branch has hoisted statements, the condition is stored once in a
                    // fresh `__cN` variable. The guards and the rebuilt conditional then read that
                    // variable, so the condition is evaluated a single time.
                    var var = new Leaf(MakeNewVarName("__c", usedVarNames));
                    conditionRes = new Node(NodeName.Identifier, var);
                    s1 = new Node(NodeName.Assign, var, res.Item1);
                }
                // Only else-statements give an `If` on the inverted condition. Equal statements on
                // both sides run without a guard.
                var s2 = Equals(thenRes.Item2, null) && Equals(elseRes.Item2, null)
                    ? null
                    : Equals(elseRes.Item2, null)
                        ? new Node(NodeName.If, conditionRes, thenRes.Item2)
                        : Equals(thenRes.Item2, null)
                            ? new Node(NodeName.If, conditionRes.InvertCondition(), elseRes.Item2)
                            : Equals(thenRes.Item2, elseRes.Item2)
                                ? thenRes.Item2
                                : new Node(NodeName.IfElse, conditionRes, thenRes.Item2, elseRes.Item2);
                // Order of hoisted statements: those from the condition's own calls first, then
                // the `__cN` assignment, then the guarded branch statements.
                return Tuple.Create((ITree)new Node(
                    NodeName.Conditional,
                    conditionRes,
                    thenRes.Item1, elseRes.Item1),
                    MergeStatements(res.Item2, MergeStatements(s1, s2)));
            }
            // Children are processed left to right, and their hoisted statements are merged in
            // that order, so calls run in argument order.
            var childrenNumber = node.Children.Count();
            var trans = new Tuple<ITree, Node>[childrenNumber];
            for (int i = 0; i < childrenNumber; i++)
                trans[i] = node.Children[i].ReplaceCalls(procedures, usedVarNames);
            return Tuple.Create((ITree)new Node(node.Name, trans.Select(t => t.Item1)),
                MergeStatements(trans.Select(t => t.Item2)));
        }
    }
}
