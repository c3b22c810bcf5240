/*
 * Parse failure that keeps the bare message and its lexer location, while the exception text
 * combines both through Lexer.ErrorAddLocation.
 */
using System;

namespace Tornevio.FormulaLanguage.Parse
{
	public class FailedToParseException : Exception
	{
		public readonly String Description;
		public readonly LexLocation Location;

		public FailedToParseException( String message, LexLocation location )
			: base( Lexer.ErrorAddLocation( message, location, null ) )
		{
			this.Description = message;
			this.Location = location;
		}
	}
}
