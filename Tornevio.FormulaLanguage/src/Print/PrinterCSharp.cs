using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

using Tornevio.FormulaLanguage.Parse;
using Tornevio.FormulaLanguage.Run;
using Tornevio.FormulaLanguage.Tree;

namespace Tornevio.FormulaLanguage.Print
{
	/// <summary>
	/// Writes a tree as the body of a C# method of the class CompiledCode generates, doing what the
	/// Interpreter does with it: values are FlVariants, variables are the FlVariant? fields named by
	/// fieldNames, and calls go to the methods named by methodNames.
	/// </summary>
	public class PrinterCSharp
	{
		private readonly TextWriter _tw;
		private readonly IDictionary<String, String> _methodNames;
		private readonly IDictionary<String, String> _fieldNames;

		public PrinterCSharp( TextWriter tw, IDictionary<String, String> methodNames, IDictionary<String, String> fieldNames )
		{
			this._tw = tw;
			this._methodNames = methodNames;
			this._fieldNames = fieldNames;
		}

		public void Print( Node tree )
		{
			PrintStatement( tree );
		}

		/// <summary>
		/// Called by the generated code for a call used as a value: a callee that returns nothing
		/// runs, then fails as in the interpreter.
		/// </summary>
		public static FlVariant CallFunction( Func<TextWriter, FlVariant> method, TextWriter tw, Leaf leaf )
		{
			return method( tw );
		}

		public static FlVariant CallFunction( Action<TextWriter> method, TextWriter tw, Leaf leaf )
		{
			method( tw );
			throw new NotAFunctionException( leaf.AsString(), leaf );
		}

		private void PrintStatement( Node node )
		{
			switch ( node.Name )
			{
			case NodeName.List:
				foreach ( var child in node.Children )
					PrintStatement( (Node)child );
				break;
			case NodeName.Assign:
				_tw.WriteLine( "{0} = {1};", _fieldNames[node.Children[0].AsString()], Expression( node.Children[1] ) );
				break;
			case NodeName.ReturnResult:
				_tw.WriteLine( "return {0};", Expression( node.Children[0] ) );
				break;
			case NodeName.If:
			case NodeName.IfElse:
			case NodeName.While:
				_tw.WriteLine( "{0} ((bool){1}) {{", node.Name == NodeName.While ? "while" : "if", Expression( node.Children[0] ) );
				PrintStatement( (Node)node.Children[1] );
				if ( node.Name == NodeName.IfElse )
				{
					_tw.WriteLine( "} else {" );
					PrintStatement( (Node)node.Children[2] );
				}
				_tw.WriteLine( "}" );
				break;
			case NodeName.Break:
			case NodeName.Continue:
				_tw.WriteLine( "{0};", node.Name.GetStatementParts()[0] );
				break;
			case NodeName.Print:
				_tw.WriteLine( "tw.Write({0}); tw.Flush();", Literal( node.AsIdentifier() ) );
				break;
			case NodeName.Error:
				_tw.WriteLine( "throw {0};", UserError( (Leaf)node.Children[0] ) );
				break;
			case NodeName.Call:
				var method = MethodName( node );
				_tw.WriteLine( method != null ? method + "(tw);" : "throw " + ProcedureNotFound( node ) + ";" );
				break;
			default:
				throw new Exception();
			}
		}

		/// <summary>
		/// Every expression is an FlVariant in parentheses, so operators go through FlVariant's own
		/// and a mix of types fails at run time as in the interpreter.
		/// </summary>
		private String Expression( ITree tree )
		{
			var leaf = tree as Leaf;
			if ( leaf != null )
				return leaf.Value is Boolean
					? String.Format( "((FlVariant){0})", (Boolean)leaf.Value ? "true" : "false" )
					: String.Format( "((FlVariant)({0}D))", ( (Double)leaf.Value ).ToString( "R", CultureInfo.InvariantCulture ) );

			var node = (Node)tree;
			switch ( node.Name )
			{
			case NodeName.Identifier:
				return String.Format( "({0} ?? throw new UnitializedVariableException({1}))", _fieldNames[node.AsIdentifier()], LeafCode( (Leaf)node.Children[0] ) );
			case NodeName.Call:
				var method = MethodName( node );
				return method != null
					? String.Format( "Tornevio.FormulaLanguage.Print.PrinterCSharp.CallFunction({0}, tw, {1})", method, LeafCode( (Leaf)node.Children[0] ) )
					: String.Format( "((FlVariant?)null ?? throw {0})", ProcedureNotFound( node ) );
			case NodeName.Error:
				return String.Format( "((FlVariant?)null ?? throw {0})", UserError( (Leaf)node.Children[0] ) );
			}

			var operands = node.Children.Select( Expression ).ToArray();
			if ( node.Name.GetExpressionClassCSharp() == ExpressionClass.Function )
				return String.Format( "{0}({1})", node.Name.GetFunctionImageCSharp(), String.Join( ", ", operands ) );

			String code;
			switch ( node.Name.GetArity() )
			{
			case 1:
				code = String.Format( "({0}{1})", node.Name.GetOperatorParts()[0], operands[0] );
				break;
			case 2:
				code = String.Format( "({0} {1} {2})", operands[0], node.Name.GetOperatorParts()[0], operands[1] );
				break;
			default:
				code = String.Format( "((bool){0} ? {1} : {2})", operands[0], operands[1], operands[2] );
				break;
			}
			// Comparisons and '!' give a C# bool, made an FlVariant again.
			return node.Type == ExpressionType.Boolean ? String.Format( "((FlVariant){0})", code ) : code;
		}

		/// <summary>
		/// The callee's key is its name under the call's path, as the interpreter combines them;
		/// null when no script of the forest has it.
		/// </summary>
		private String MethodName( Node call )
		{
			String method;
			return _methodNames.TryGetValue( call.CalleeName(), out method ) ? method : null;
		}

		private static String ProcedureNotFound( Node call )
		{
			var leaf = (Leaf)call.Children[0];
			return String.Format( "new ProcedureNotFoundException({0}, {1}, {2})", Literal( call.CalleeName() ), LocationCode( leaf.Location ), Literal( leaf.FileName ) );
		}

		private static String UserError( Leaf leaf )
		{
			return String.Format( "new UserErrorException({0}, {1}, {2})", Literal( leaf.AsString() ), LocationCode( leaf.Location ), Literal( leaf.FileName ) );
		}

		/// <summary>
		/// Rebuilds a leaf of the tree in the generated code, so errors carry its location.
		/// </summary>
		private static String LeafCode( Leaf leaf )
		{
			return String.Format( "new Tornevio.FormulaLanguage.Tree.Leaf({0}, {1}, {2})", Literal( leaf.AsString() ), LocationCode( leaf.Location ), Literal( leaf.FileName ) );
		}

		private static String LocationCode( LexLocation location )
		{
			return location == null ? "null" : String.Format( "new Tornevio.FormulaLanguage.Parse.LexLocation({0}, {1}, {2}, {3})",
				location.StartLine, location.StartColumn, location.EndLine, location.EndColumn );
		}

		private static String Literal( String text )
		{
			return text == null ? "null" : "@\"" + text.Replace( "\"", "\"\"" ) + "\"";
		}
	}
}
