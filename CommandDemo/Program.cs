/*
 * Builds a numbered list of the command-line arguments, or a fixed notice when none are given, and
 * passes it to CommonData.WriteEventInformation.
 */
using System.Globalization;
using System.Text;
using CommonCS;

namespace CommandDemo
{
	public sealed class Program
	{
		private Program()
		{
		}

		public static void Main( string[] args )
		{
			var builder = new StringBuilder( 256 );

			if ( args.Length == 0 ) {
				builder.Append( "No Arguments were passed!" );
			}

			for ( var i = 0; i < args.Length; i++ ) {
				// Numbering starts at 1, so arguments "a b" give lines "1:a" and "2:b".
				builder.AppendLine( ( i + 1 ).ToString( CultureInfo.InvariantCulture ) + ":" + args[i] );
			}

			CommonData.WriteEventInformation( builder.ToString() );
		}
	}
}
