using System;
using System.Collections.Generic;
using System.Linq;	
using ImmutableCollections;

namespace Tornevio.FormulaLanguage.Facts
{
    //Represents a conjunction of facts
    public class And<TLiteral> : Nary<TLiteral> where TLiteral : IComparable<TLiteral>
    {
        public And(IEnumerable<IProposition<TLiteral>> children) : base(children) { }

        public And(params IProposition<TLiteral>[] children) : base(children) { }

        public override bool IsContradiction {get{ return false;}}

        /// <summary>
        /// An empty conjunction has no condition left to fail, so it counts as always true.
        /// </summary>
        public override bool IsTautology { get { return Children.Count() == 0; } }

        public override IProposition<TLiteral> Invert()
        {
            // De Morgan: not (A and B) becomes (not A) or (not B). Children are wrapped in Not as
            // they are, so a child that is already a Not gains a second Not here.
            return new Or<TLiteral>(Children.Select(c => new Not<TLiteral>(c)));
        }

        //Returns an And with the same blind components, where some contradictions have been removed
        //This method assumes knownFacts is a list of TLiteral facts in cnf

        public And<TLiteral> SimplifyCnfKnowing(And<TLiteral> knownFacts)
        {
            // This also ends the recursion, because each call passes on the known facts minus
            // their first clause.
            if (!knownFacts.Children.Any()) return this;

            var knowledge = knownFacts.GetChildrenCnf();
            // Each literal of the first known clause is tried in turn as the case that holds.
            var caseLiterals = knowledge.First().Children;
            var otherKnownFacts = new And<TLiteral>(knowledge.Skip(1));

            var children = GetChildrenCnf();
            // Each literal of the first known clause is a case, and the facts say that one of them
            // holds. A case propagates its literal, then recurses on the remaining facts; it is
            // false (an empty clause) when its literal leaves this formula unsatisfiable. A case
            // holds only where its literal does, so a clause is guarded by the inverse of its case's
            // literal unless each case that is not false holds the clause or has its literal in it.
            // A clause that contains another one adds nothing. With every case false the facts rule
            // this formula out: false.
            var cases = caseLiterals.Select(literal => Tuple.Create(literal,
               new And<TLiteral>(Children.Add(literal.ToCnf().Children.First()).Item1).IsSatisfiable()
                   ? UnitPropagate(children, literal).SimplifyCnfKnowing(otherKnownFacts).GetChildrenCnf().ToList()
                   : new List<Or<TLiteral>> { new Or<TLiteral>() })).ToList();
            var open = cases.Where(c => c.Item2.All(clause => clause.Children.Any())).ToList();
            if (!open.Any())
                return new And<TLiteral>(new Or<TLiteral>());
            var clauses = cases.SelectMany(c => c.Item2.Select(clause =>
                open.All(o => o.Item2.Contains(clause) || clause.Children.Contains(o.Item1))
                    ? clause : new Or<TLiteral>(clause.Children.Add(c.Item1.Invert()).Item1))).ToList();
            return new And<TLiteral>(clauses.Where(c => !clauses.Any(d => d.Children.Count < c.Children.Count && d.Children.IsSubsetOf(c.Children))));
        }

        public override bool IsCnf
        {
            get { return Children.All(c => c is Or<TLiteral> && c.IsCnf); }
        }

        public override And<TLiteral> ToCnf()
        {
            return new And<TLiteral>(Flatten(Children.Select(c => c.ToCnf())));
        }

        public bool IsSatisfiable()
        {
            // Precondition: every child must be an Or clause, so this throws on non-CNF input.
            if (!IsCnf) throw new Exception("Expression not in conjective normal form");
            if (Children.Count == 0) return true;

            var children = GetChildrenCnf();
            // An empty clause has no literal that could make it true.
            if(children.Any(c => !c.Children.Any())) return false;

            //Perform unit resolution
            var units = children.FirstOrDefault(c => c.Children.Count == 1);
            // A unit clause forces its literal. Propagating it removes that variable, so each
            // recursive call gets smaller.
            if(units != null)
                return UnitPropagate(children, units.Children.First()).IsSatisfiable();

            //Perform pure literal elimination
            var literals = children.SelectMany(c => c.Children);
            var pure = GetPureLiterals(literals);
            // A pure literal can be set true, which satisfies every clause containing it. Only
            // clauses without any pure literal are kept.
            var clausesWithoutPureLiteral = children.Where(c => !c.Children.Intersect(pure).Any());
            if (pure.Any())
                return new And<TLiteral>(clausesWithoutPureLiteral).IsSatisfiable();

            //Choose a literal-value assigment and return if all facts can be satisfied
            var L = literals.First();
            var left = Children.Add(new Or<TLiteral>(L)).Item1;
            var right = Children.Add(new Or<TLiteral>(L.Invert())).Item1;
            return new And<TLiteral>(left).IsSatisfiable() || new And<TLiteral>(right).IsSatisfiable();
        }

        public override int CompareTo(IProposition<TLiteral> other)
        {
            // Propositions of different types are ordered by type name. The order is arbitrary but
            // consistent.
            if (!(other is And<TLiteral>))
                return string.CompareOrdinal(GetType().FullName, other.GetType().FullName);
            return base.CompareTo(other);
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        public bool Equals(And<TLiteral> other)
        {
            return base.Equals((Nary<TLiteral>)other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ 2;
        }

        public static bool operator ==(And<TLiteral> left, And<TLiteral> right)
        {
            return object.Equals(left, right);
        }

        public static bool operator !=(And<TLiteral> left, And<TLiteral> right)
        {
            return !object.Equals(left, right);
        }

        private IEnumerable<Or<TLiteral>> GetChildrenCnf()
        {
            // Throws InvalidCastException if any child is not an Or, so callers must hold CNF.
            return Children.Select(c => (Or<TLiteral>)c);
        }

        //Given a satisfiable CNF expression, remove 
        //  - clauses that contain a literal and 
        //  - the literal's inverse from the clauses that contain it
        private static And<TLiteral> UnitPropagate(IEnumerable<Or<TLiteral>> children, IProposition<TLiteral> literal)
        {
            var inverse = literal.Invert();
            // Example: clauses {a|b, !a|c, d} with literal a give {c, d}.
            var yesCases = children.Where(c => c.Children.Any(d => d.Equals(literal)));
            var noCases = children.Where(c => c.Children.Any(d => d.Equals(inverse)));

            return new And<TLiteral>(
                children.Except(yesCases).Except(noCases)
                .Union(noCases.Select(c => new Or<TLiteral>(c.Children.Remove(inverse).Item1))));
        }

        //Given CNF, returns all literals that only appear 
        // in one form (ie. either L or L.Invert, but not both)
        private static IEnumerable<IProposition<TLiteral>> GetPureLiterals(
            IEnumerable<IProposition<TLiteral>> literals)
        {
            // Example: literals a, !a, b, !c give the pure set {b, !c}. Only Literal and Not
            // children take part.
            var L = literals.Where(l => l is Literal<TLiteral>);
            var notL = literals.Where(l => l is Not<TLiteral>);
            var exceptL = L.Except(notL.Select(l => ((Not<TLiteral>)l).Inner));
            var exceptNotL = notL.Except(L.Select(l => new Not<TLiteral>(l)));

            return exceptL.Union(exceptNotL); 
        }
    }
}
