/*
 * Turns formula syntax trees back into source text, either on one line or laid out across lines
 * with indentation. An indentation of -1 selects one-line mode throughout the statement methods,
 * and any non-negative value is the column where the current statement or continuation line
 * starts. Each expression is first rendered horizontally by a throwaway Printer into a memory
 * stream. When that text exceeds MaxExpressionLength, the Ver* methods break operators,
 * conditionals and two-argument functions across lines, going back through VerPrint for each
 * operand. Parentheses come only from comparing precedences, so the tree need not record them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

using Tornevio.FormulaLanguage.Tree;

namespace Tornevio.FormulaLanguage.Print
{
	public class Printer
	{
		/// <summary>
		/// All output goes to this writer, including each newline and indentation space; horizontal
		/// measurements use separate Printer instances so they never reach it.
		/// </summary>
		private readonly TextWriter _tw;

		public Printer( TextWriter tw )
		{
			this._tw = tw;
		}

		/// <summary>
		/// The flush before rewinding is needed, or text still buffered in the StreamWriter would
		/// be missing from the returned string.
		/// </summary>
		public static string PrintToString( Node tree, Boolean allowNewLines, Boolean allowSpaces )
		{
			var ms = new MemoryStream();
			var sw = new StreamWriter( ms );

			var printer = new Printer( sw );
			printer.Print( tree, allowNewLines, allowSpaces );
			sw.Flush();
			ms.Position = 0;
			var sr = new StreamReader( ms );
			return sr.ReadToEnd();
		}

		/// <summary>
		/// Entry point for whole trees: allowNewLines maps to a starting indentation of 0
		/// (multi-line) or -1 (one line). Only statement and expression node classes are accepted;
		/// any other class throws.
		/// </summary>
		public void Print( Node tree, Boolean allowNewLines, Boolean allowSpaces )
		{
			switch ( tree.Name.GetClass() )
			{
			case NodeClass.Statement:
				PrintStatement( tree, (allowNewLines? 0: -1), allowSpaces );
				break;
			case NodeClass.Expression:
				PrintExpression( tree, (allowNewLines? 0: -1), false, allowSpaces );
				break;
			default:
				throw new Exception();
			}
		}

		public static string PrintToString( ITree tree, Boolean allowSpaces )
		{
			var ms = new MemoryStream();
			var sw = new StreamWriter( ms );

			var printer = new Printer( sw );
			printer.Print( tree, allowSpaces );
			sw.Flush();
			ms.Position = 0;
			var sr = new StreamReader( ms );
			return sr.ReadToEnd();
		}

		/// <summary>
		/// Horizontal dispatch on expression class with no outer parentheses; the precedence-aware
		/// overload further down adds them and calls back here.
		/// </summary>
		public void Print( ITree tree, Boolean allowSpaces )
		{
			switch ( tree.ExpressionClass )
			{
			case ExpressionClass.Constant:
				HorPrintValue( (Leaf)tree );
				break;
			case ExpressionClass.Idenfifier:
				HorPrintIdentifier( (Node)tree );
				break;
			case ExpressionClass.Operator:
				HorPrintOperator( (Node)tree, allowSpaces );
				break;
			case ExpressionClass.Brackets:
				HorPrintBrackets( (Node)tree, allowSpaces );
				break;
			case ExpressionClass.Function:
				HorPrintFunction( (Node)tree, allowSpaces );
				break;
			default:
				throw new Exception();
			}
		}

		/// <summary>
		/// Negative sizes write nothing, so one-line mode can pass -1 through unchanged.
		/// </summary>
		private void PrintBlankSpace( Int32 size )
		{
			for ( Int32 i = 0; i < size; ++i )
				_tw.Write( ' ' );
		}

		/// <summary>
		/// One-line block: lists, and an if or if-else in the if-branch of an if-else, are wrapped
		/// in "{ " and "}", and anything else is written inline. The result tells the caller
		/// whether a brace was written, so it can add a separator.
		/// </summary>
		private Boolean PrintBlock( Node node, Boolean allowSpaces, Boolean isIfOfIfElse )
		{
			if ( node.Name == NodeName.List || isIfOfIfElse && ( node.Name == NodeName.If || node.Name == NodeName.IfElse ) )
			{
				_tw.Write( "{ " );
				PrintStatement( node, -1, allowSpaces );
				_tw.Write( "}" );
				return true;
			}
			else
			{
				PrintStatement( node, -1, allowSpaces, skipIndentation: false );
				return false;
			}
		}

		/// <summary>
		/// Multi-line block; a negative indentation delegates to the one-line overload. A braced
		/// block writes " {", then its children one TabSize deeper, then the closing brace at the
		/// header's column. An unbraced statement goes on the next line one TabSize deeper, or,
		/// with sequence set, stays on the same line after a space.
		/// </summary>
		private Boolean PrintBlock( Node node, Int32 indentation, Boolean allowSpaces, Boolean sequence = false, Boolean isIfOfIfElse = false )
		{
			if ( indentation < 0 )
				return PrintBlock( node, allowSpaces, isIfOfIfElse );

			// The if-branch of an if-else is braced even when it is a single if, on one line too, so
			// a later else cannot attach to the inner if.
			if ( node.Name == NodeName.List || isIfOfIfElse && ( node.Name == NodeName.If || node.Name == NodeName.IfElse ) )
			{
				_tw.WriteLine( " {" );
				PrintStatement( node, indentation + TabSize, allowSpaces );
				PrintBlankSpace( indentation );
				_tw.Write( '}' );
				return true;
			}
			else
			{
				if ( !sequence )
				{
					_tw.WriteLine();
					PrintStatement( node, indentation + TabSize, allowSpaces );
				}
				else
				{
					_tw.Write( ' ' );
					PrintStatement( node, indentation, allowSpaces: allowSpaces, skipIndentation: true );
				}
				return false;
			}
		}

		/// <summary>
		/// The condition's continuation column is the indentation plus the header word plus the two
		/// characters of " (", so wrapped lines start just inside the parenthesis: indentation 4
		/// with a two-letter header gives column 8. Only one-line mode adds a space after ")",
		/// because in multi-line mode PrintBlock writes " {" or a newline.
		/// </summary>
		private void PrintConditionalHeader( Node node, Int32 indentation, Boolean allowSpaces )
		{
			var stmtParts = node.Name.GetStatementParts();
			var headerWord = stmtParts[0];
			_tw.Write( headerWord );
			_tw.Write( " (" );
			PrintExpression( node.Children[0], indentation < 0? -1: indentation + headerWord.Length + 2, false, allowSpaces );
			_tw.Write( indentation < 0? ") ": ")" );
		}

		/// <summary>
		/// Lists are not indented themselves because each child indents itself; skipIndentation
		/// lets an if continue an else line.
		/// </summary>
		private void PrintStatement( Node node, Int32 indentation, Boolean allowSpaces, Boolean skipIndentation = false )
		{
			if ( !skipIndentation && node.Name != NodeName.List && indentation >= 0 )
				PrintBlankSpace( indentation );

			// The terminator "; " keeps one-line output flowing, while multi-line output ends the
			// line so the next statement starts at its own indentation.
			Action printNewStatement = () =>
				{
					if ( indentation < 0 )
						_tw.Write( "; " );
					else
						_tw.WriteLine( ";" );
				};
			// A closing brace ends its line, or is followed by a space on one line.
			Action printEndOfBlock = () => _tw.Write( indentation < 0? " ": _tw.NewLine );

			switch ( node.Name )
			{
			case NodeName.List:
				{
					var size = node.Children.Count;
					if ( size == 0 )
						return;

					foreach ( var child in node.Children.Take( size - 1 ) )
						PrintStatement( (Node)child, indentation, allowSpaces );
					PrintStatement( (Node)node.Children.Last(), indentation, allowSpaces );
					break;
				}
			case NodeName.Break:
			case NodeName.Continue:
				_tw.Write( node.Name.GetStatementParts()[0] );
				printNewStatement();
				break;
			case NodeName.Print:
			case NodeName.Error:
				_tw.Write( node.Name.GetStatementParts()[0] );
				_tw.Write( " \"{0}\"", ( (Leaf)node.Children[0] ).Value );
				printNewStatement();
				break;
			case NodeName.If:
				{
					PrintConditionalHeader( node, indentation, allowSpaces );
					if ( PrintBlock( (Node)node.Children[1], indentation, allowSpaces ) )
						printEndOfBlock();
					break;
				}
			case NodeName.IfElse:
				{
					PrintConditionalHeader( node, indentation, allowSpaces );
					// After a braced if-branch, else follows the brace after a space. Otherwise
					// the branch ended its own line, so else starts at the statement's column,
					// which writes nothing in one-line mode.
					if ( PrintBlock( (Node)node.Children[1], indentation, allowSpaces, isIfOfIfElse: true ) )
						_tw.Write( ' ' );
					else
						PrintBlankSpace( indentation );

					_tw.Write( node.Name.GetStatementParts()[1] );
					// Multi-line mode needs no space here, because PrintBlock writes " {", a
					// newline, or the sequence space itself.
					if ( indentation < 0 )
						_tw.Write( ' ' );

					var block2 = (Node)node.Children[2];
					// An else whose body is another if or if-else is printed as a sequence, giving
					// "else if" on one line instead of nesting one level deeper.
					if ( PrintBlock( block2, indentation, allowSpaces, sequence: block2.Name == NodeName.If || block2.Name == NodeName.IfElse ) )
						printEndOfBlock();
					break;
				}
			case NodeName.While:
				PrintConditionalHeader( node, indentation, allowSpaces );
				if ( PrintBlock( (Node)node.Children[1], indentation, allowSpaces ) )
					printEndOfBlock();
				break;
			case NodeName.Assign:
				// The target is a bare child, so it is wrapped in an Identifier node to reuse the
				// identifier quoting.
				HorPrintIdentifier( new Node( NodeName.Identifier, node.Children[0] ) );
				_tw.Write( ' ' );
				_tw.Write( node.Name.GetStatementParts()[0] );
				_tw.Write( ' ' );
				// The value is indented one tab deeper so continuation lines sit inside the
				// assignment; on one line it stays on one line.
				PrintExpression( node.Children[1], indentation < 0? -1: indentation + TabSize, true, allowSpaces );
				printNewStatement();
				break;
			case NodeName.ReturnResult:
				// The result expression gets no terminator.
				PrintExpression( node.Children[0], indentation, false, allowSpaces );
				break;
			case NodeName.Call:
				// Calls are always rendered horizontally, even in multi-line mode.
				HorPrintFunction( node, allowSpaces );
				printNewStatement();
				break;
			default:
				throw new Exception();
			}
		}

		/// <summary>
		/// Starting from Lowest with isWrongSideAssoc false means outer parentheses appear only for
		/// a tree whose precedence compares below Lowest.
		/// </summary>
		private void PrintExpression( ITree tree, Int32 indentation, Boolean nextLineWhenVertical, Boolean allowSpaces )
		{
			if ( indentation < 0 )
				Print( tree, OperatorPrecedence.Lowest, false, allowSpaces );
			else
				VerPrint( tree, OperatorPrecedence.Lowest, false, indentation, nextLineWhenVertical, allowSpaces );
		}

		/// <summary>
		/// The subtree, including any parentheses its context requires, is measured through a
		/// separate Printer first. A rendering of up to 50 characters is written as is, and one of
		/// 51 characters switches to the vertical layout. nextLineWhenVertical starts the vertical
		/// form on a new line at indentation.
		/// </summary>
		private void VerPrint( ITree tree, OperatorPrecedence parentPrecedence, Boolean isWrongSideAssoc, Int32 indentation, Boolean nextLineWhenVertical, Boolean allowSpaces )
		{
			var ms = new MemoryStream();
			var sw = new StreamWriter( ms );

			var printer = new Printer( sw );
			printer.Print( tree, parentPrecedence, isWrongSideAssoc, allowSpaces );
			sw.Flush();
			ms.Position = 0;
			var sr = new StreamReader( ms );
			var horizontalPrintResult = sr.ReadToEnd();

			if ( horizontalPrintResult.Length <= MaxExpressionLength )
			{
				_tw.Write( horizontalPrintResult );
				return;
			}

			if ( nextLineWhenVertical )
			{
				_tw.WriteLine();
				PrintBlankSpace( indentation );
			}
			VerPrintVertical( tree, parentPrecedence, isWrongSideAssoc, indentation, allowSpaces );
		}

		/// <summary>
		/// The body's indentation grows by TabSize / 2, which is 2, the width of "( ", so
		/// continuation lines align with the first character inside the parenthesis.
		/// </summary>
		private void VerPrintVertical( ITree tree, OperatorPrecedence parentPrecedence, Boolean isWrongSideAssoc, Int32 indentation, Boolean allowSpaces )
		{
			var needsBrackets = HorParenthesesNeeded( parentPrecedence, tree.Precedence, isWrongSideAssoc );
			if ( needsBrackets )
				_tw.Write( "( " );
			VerPrintVerticalWoParentheses( tree, indentation + ( needsBrackets ? TabSize / 2 : 0 ), allowSpaces );
			if ( needsBrackets )
				_tw.Write( " )" );
		}

		private void VerPrintOperator( Node node, Int32 indentation, Boolean allowSpaces )
		{
			switch ( node.Name.GetArity() )
			{
			case 1:
				VerPrintOperatorUnaryPrefix( node, indentation, allowSpaces );
				break;
			case 2:
				VerPrintOperatorBinaryInfixLeft( node, indentation, allowSpaces );
				break;
			case 3:
				VerPrintOperatorTernaryInfixRight( node, indentation, allowSpaces );
				break;
			default:
				throw new Exception();
			}
		}

		/// <summary>
		/// Bracket nodes never break across lines, whatever their length.
		/// </summary>
		private void VerPrintBrackets( Node node, Boolean allowSpaces )
		{
			HorPrintBrackets( node, allowSpaces );
		}

		/// <summary>
		/// Only two-argument functions get a vertical layout; every other arity stays on one line.
		/// </summary>
		private void VerPrintFunction( Node node, Int32 indentation, Boolean allowSpaces )
		{
			if ( node.Name.GetArity() == 2 )
				VerPrintBinaryFunction( node, indentation, allowSpaces );
			else
				HorPrintFunction( node, allowSpaces );
		}

		private void VerPrintVerticalWoParentheses( ITree tree, Int32 indentation, Boolean allowSpaces )
		{
			switch ( tree.ExpressionClass )
			{
			case ExpressionClass.Constant:
				HorPrintValue( (Leaf)tree );
				break;
			case ExpressionClass.Idenfifier:
				HorPrintIdentifier( (Node)tree );
				break;
			case ExpressionClass.Operator:
				VerPrintOperator( (Node)tree, indentation, allowSpaces );
				break;
			case ExpressionClass.Brackets:
				VerPrintBrackets( (Node)tree, allowSpaces );
				break;
			case ExpressionClass.Function:
				VerPrintFunction( (Node)tree, indentation, allowSpaces );
				break;
			default:
				throw new Exception();
			}
		}

		/// <summary>
		/// The operand continues after the operator image and receives the operator's precedence,
		/// so a lower-precedence operand is parenthesised.
		/// </summary>
		private void VerPrintOperatorUnaryPrefix( Node node, Int32 indentation, Boolean allowSpaces )
		{
			var name = node.Name;
			var precedence = name.GetPrecedence();

			var img = name.GetOperatorParts()[0];
			_tw.Write( img );
			VerPrint( node.Children[0], precedence, false, indentation + img.Length, false, allowSpaces );
		}

		/// <summary>
		/// Lays out a left-associative chain with one operator per line. A left child of equal
		/// precedence and the same class is unrolled without parentheses, so three operands print
		/// the first, then two lines that each start with an operator, a space and the next
		/// operand. The right operand is flagged wrong-side, so an equal-precedence right child
		/// gets parentheses.
		/// </summary>
		private void VerPrintOperatorBinaryInfixLeft( Node node, Int32 indentation, Boolean allowSpaces )
		{
			var name = node.Name;
			var precedence = name.GetPrecedence();

			var leftBranch = node.Children[0];
			if ( leftBranch.Precedence == node.Precedence && leftBranch.ExpressionClass == node.ExpressionClass )
			{
				VerPrintOperatorBinaryInfixLeft( (Node)leftBranch, indentation, allowSpaces );
			}
			else
			{
				VerPrint( leftBranch, precedence, false, indentation, false, allowSpaces );
			}

			_tw.WriteLine();
			PrintBlankSpace( indentation );
			var img = name.GetOperatorParts()[0];
			_tw.Write( img );
			_tw.Write( ' ' );
			VerPrint( node.Children[1], precedence, true, indentation + img.Length + 1, false, allowSpaces );
		}

		/// <summary>
		/// The two operator images each start a line at the indentation column, padded to maxSize,
		/// which is one more than the longest image, so the operands after them share a column; two
		/// one-character images give a maxSize of 2. A third operand of equal precedence and class
		/// is unrolled into that column rather than nested.
		/// </summary>
		private void VerPrintOperatorTernaryInfixRight( Node node, Int32 indentation, Boolean allowSpaces )
		{
			var name = node.Name;
			var precedence = name.GetPrecedence();
			var imgs = name.GetOperatorParts();
			var maxSize = imgs.Max( p => p.Length ) + 1;

			VerPrint( node.Children[0], precedence, true, indentation, false, allowSpaces );

			_tw.WriteLine();
			PrintBlankSpace( indentation );
			_tw.Write( imgs[0] );
			PrintBlankSpace( maxSize - imgs[0].Length );
			VerPrint( node.Children[1], precedence, true, indentation + maxSize, false, allowSpaces );

			_tw.WriteLine();
			PrintBlankSpace( indentation );
			_tw.Write( imgs[1] );
			PrintBlankSpace( maxSize - imgs[1].Length );
			var rightBranch = node.Children[2];
			if ( rightBranch.Precedence == node.Precedence && rightBranch.ExpressionClass == node.ExpressionClass )
				VerPrintOperatorTernaryInfixRight( (Node)rightBranch, indentation, allowSpaces );
			else
				VerPrint( rightBranch, precedence, false, indentation + maxSize, false, allowSpaces );
		}

		/// <summary>
		/// Leaves are tested first, so the cast runs only on nodes.
		/// </summary>
		private static Boolean VerIsSameOperator( NodeName left, ITree right )
		{
			return !(right is Leaf) && ((Node)right).Name == left;
		}

		/// <summary>
		/// The first argument starts after the image and "( ". If the second argument calls the
		/// same function, a comma ends the line and that call starts on the next line at the same
		/// indentation, each call closing with its own " )". Otherwise ", " goes on its own line
		/// under the opening parenthesis, so both arguments start at indentation + image length +
		/// 2.
		/// </summary>
		private void VerPrintBinaryFunction( Node node, Int32 indentation, Boolean allowSpaces )
		{
			var img = node.Name.GetFunctionImage();
			_tw.Write( img );
			_tw.Write( "( " );

			VerPrint( node.Children[0], OperatorPrecedence.Lowest, false, indentation + img.Length + 2, false, allowSpaces );

			var rightBranch = node.Children[1];
			if ( VerIsSameOperator( node.Name, rightBranch ) )
			{
				_tw.WriteLine( ',' );
				PrintBlankSpace( indentation );
				VerPrintBinaryFunction( (Node)rightBranch, indentation, allowSpaces );
			}
			else
			{
				_tw.WriteLine();
				PrintBlankSpace( indentation + img.Length );
				_tw.Write( ", " );
				VerPrint( rightBranch, OperatorPrecedence.Lowest, false, indentation + img.Length + 2, false, allowSpaces );
			}

			_tw.Write( " )" );
		}

		/// <summary>
		/// The horizontal path uses plain parentheses with no inner spaces.
		/// </summary>
		private void Print( ITree tree, OperatorPrecedence parentPrecedence, Boolean isWrongSideAssoc, Boolean allowSpaces )
		{
			var needsBrackets = HorParenthesesNeeded( parentPrecedence, tree.Precedence, isWrongSideAssoc );
			if ( needsBrackets )
				_tw.Write( '(' );
			Print( tree, allowSpaces );
			if ( needsBrackets )
				_tw.Write( ')' );
		}

		/// <summary>
		/// Booleans are written as lowercase words, because Boolean.ToString capitalises them;
		/// other values go through TextWriter.Write(Object).
		/// </summary>
		private void HorPrintValue( Leaf leaf )
		{
			if ( leaf.Value is String )
				_tw.Write( "\"{0}\"", leaf.Value );
			else if ( leaf.Value is Boolean ) // Have to convert Boolean to a verbal expression
				_tw.Write( (Boolean)leaf.Value ? "true" : "false" );
			else
				_tw.Write( leaf.Value );
		}

		/// <summary>
		/// An identifier is written bare only when all of it matches the pattern: a first character
		/// from underscore, ASCII letters, À-ɏ or the Greek ranges, followed by any of those or
		/// digits. Anything else is wrapped in backticks, for example a name starting with a digit.
		/// </summary>
		private void HorPrintIdentifier( Node node )
		{
			const String regex = @"^[_a-zA-ZÀ-ɏΑ-Ωα-ω][_a-zA-ZÀ-ɏΑ-Ωα-ω0-9]*$";

			var identifier = node.AsIdentifier();
			var re = new Regex( regex );
			var match = re.Match( identifier );
			_tw.Write( match.Value == identifier ? identifier : String.Concat( '`', identifier, '`' ) );
		}

		/// <summary>
		/// Arguments are separated by ", " even when spaces are not allowed, and the count comes
		/// from the name's arity, not the children list.
		/// </summary>
		private void HorPrintFunction( Node node, Boolean allowSpaces )
		{
			var arity = node.Name.GetArity();
			_tw.Write( node.Name.GetFunctionImage() );
			_tw.Write( '(' );
			Print( node.Children[0], allowSpaces );
			for ( var i = 1; i < arity; ++i )
			{
				_tw.Write( ", " );
				Print( node.Children[i], allowSpaces );
			}
			_tw.Write( ')' );
		}

		private void HorPrintOperator( Node node, Boolean allowSpaces )
		{
			var arity = node.Name.GetArity();
			switch ( arity )
			{
			case 1:
				HorPrintOperatorUnaryPrefix( node, allowSpaces );
				break;
			case 2:
				HorPrintOperatorBinaryInfixLeft( node, allowSpaces );
				break;
			case 3:
				HorPrintOperatorTernaryInfixRight( node, allowSpaces );
				break;
			default:
				throw new Exception();
			}
		}

		/// <summary>
		/// Inner spaces appear only when spaces are allowed and HorShallAddSpacesAround marks the
		/// bracket name true.
		/// </summary>
		private void HorPrintBrackets( Node node, Boolean allowSpaces )
		{
			var name = node.Name;

			var imgs = name.GetOperatorParts();
			var addSpaces = allowSpaces && HorShallAddSpacesAround( name );

			_tw.Write( imgs[0] );
			if ( addSpaces )
				_tw.Write( ' ' );
			Print( node.Children[0], allowSpaces );
			if ( addSpaces )
				_tw.Write( ' ' );
			_tw.Write( imgs[1] );
		}

		/// <summary>
		/// The parent binds tighter, or binds equally while the child sits on the side the operator
		/// does not associate toward. For a binary operator the right child is passed as
		/// wrong-side, so with equal precedence only the right operand is parenthesised.
		/// </summary>
		private static Boolean HorParenthesesNeeded( OperatorPrecedence parentPrecedence, OperatorPrecedence precedence, Boolean isWrongSideAssoc )
		{
			return parentPrecedence > precedence || parentPrecedence == precedence && isWrongSideAssoc;
		}

		private void HorPrintOperatorImage( NodeName name, String img, Boolean allowSpaces )
		{
			var addSpaces = allowSpaces && HorShallAddSpacesAround( name );

			if ( addSpaces )
				_tw.Write( ' ' );
			_tw.Write( img );
			if ( addSpaces )
				_tw.Write( ' ' );
		}

		private void HorPrintOperatorUnaryPrefix( Node node, Boolean allowSpaces )
		{
			var name = node.Name;
			var precedence = node.Precedence;

			HorPrintOperatorImage( name, name.GetOperatorParts()[0], allowSpaces );

			Print( node.Children[0], precedence, false, allowSpaces );
		}

		private void HorPrintOperatorBinaryInfixLeft( Node node, Boolean allowSpaces )
		{
			var name = node.Name;
			var precedence = node.Precedence;

			Print( node.Children[0], precedence, false, allowSpaces );
			HorPrintOperatorImage( name, name.GetOperatorParts()[0], allowSpaces );
			Print( node.Children[1], precedence, true, allowSpaces );
		}

		/// <summary>
		/// The first two operands are flagged wrong-side and the last is not, so an
		/// equal-precedence operator prints bare only in the last position.
		/// </summary>
		private void HorPrintOperatorTernaryInfixRight( Node node, Boolean allowSpaces )
		{
			var name = node.Name;
			var precedence = node.Precedence;

			var imgs = name.GetOperatorParts();
			Print( node.Children[0], precedence, true, allowSpaces );
			HorPrintOperatorImage( name, imgs[0], allowSpaces );
			Print( node.Children[1], precedence, true, allowSpaces );
			HorPrintOperatorImage( name, imgs[1], allowSpaces );
			Print( node.Children[2], precedence, false, allowSpaces );
		}

		/// <summary>
		/// Any name not listed throws, so a new operator or bracket name must be added here before
		/// it can be printed with spaces decided.
		/// </summary>
		private static Boolean HorShallAddSpacesAround( NodeName name )
		{
			switch ( name )
			{
			case NodeName.Conditional:
			case NodeName.Or:
			case NodeName.And:
			case NodeName.Lt:
			case NodeName.Gt:
			case NodeName.Le:
			case NodeName.Ge:
			case NodeName.Eq:
			case NodeName.Neq:
			case NodeName.Add:
			case NodeName.Sub:
				return true;
			case NodeName.Not:
			case NodeName.Abs:
			case NodeName.Mul:
			case NodeName.Div:
			case NodeName.Mod:
			case NodeName.Pow:
			case NodeName.UnaryMinus:
				return false;
			default:
				throw new Exception();
			}
		}

		/// <summary>
		/// Width of one indentation level; half of it matches "( " in vertical parentheses.
		/// </summary>
		private const Int32 TabSize = 4;
		/// <summary>
		/// Longest horizontal rendering, in characters, that VerPrint writes unbroken.
		/// </summary>
		private const Int32 MaxExpressionLength = 50;
	}
}
