/*
 * Renders the users page from NAME=VALUE fields and checks the listed names, status badges, paging
 * buttons and hidden fields against the default sample repository, or against a one-user file
 * named by SECURITY_REPOSITORY. It also draws the messages component on its own. Names collects
 * the vNAME_ cell texts in row order, and Disabled tells whether a paging button carries the
 * disabled attribute.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Security.Backend;
using Xunit;

public class PageTests
{
	static string Render( params string[] fields )
	{
		// Split with a limit of 2 keeps any further '=' in the value; a field without '=' throws
		// when f[1] is read, and a repeated name throws in ToDictionary.
		GxContext context = new( fields.Select( f => f.Split( '=', 2 ) ).ToDictionary( f => f[0], f => f[1] ) );
		gam_wwusers page = new( context );
		page.setparameters( new Object[] { } );
		page.getresponse( "" );
		return context.response.ToString( );
	}

	/// <summary>
	/// Only cells whose class is empty right after the id count, which is how the name cells are
	/// drawn.
	/// </summary>
	static string Names( string html ) => String.Join( " ", Regex.Matches( html, "id=\"vNAME_\\d+\" class=\"\">([^<]*)" ).Select( m => m.Groups[1].Value ) );

	/// <summary>
	/// [^&gt;]* keeps the match within the button's own tag.
	/// </summary>
	static bool Disabled( string html, string button ) => Regex.IsMatch( html, "id=\"GAM_PAGINGWW_BTN" + button + "\"[^>]*disabled" );

	[Fact]
	public void ListsTheFirstPageOfTheSample( )
	{
		string html = Render( );
		Assert.Equal( "admin alice bob carol dave frank grace heidi ivan judy", Names( html ) );
		Assert.Contains( "id=\"vSTATUS_0003\" class=\"badge-danger\">Blocked", html );
		Assert.Contains( "vBTNROLES_0005", html );
		Assert.DoesNotContain( "vBTNROLES_0006", html );
		Assert.DoesNotContain( "vEMAIL_", html );
		Assert.True( Disabled( html, "FIRST" ) && Disabled( html, "PREVIOUS" ) && ! Disabled( html, "NEXT" ) );
	}

	[Theory]
	[InlineData( "vSHOWUSERS=Active", "admin alice frank grace heidi ivan judy oscar peggy trent" )]
	[InlineData( "vSHOWUSERS=Deleted", "erin" )]
	[InlineData( "vSHOWUSERS=(All)", "admin alice bob carol dave erin frank grace heidi ivan" )]
	[InlineData( "vSEARCH=RAC vSEARCHFILTER=alice", "grace" )]
	[InlineData( "vSEARCH= vSEARCHFILTER=ali", "alice" )]
	[InlineData( "vFILROL=-1", "carol frank judy" )]
	[InlineData( "vFILROL=3", "dave oscar" )]
	[InlineData( "vFILUSERGENDER=M vFILAUTTYPE=external", "frank" )]
	[InlineData( "vUSERAUTHENTICATEDDATEFROM=2026-12-01", "admin frank peggy trent" )]
	public void FiltersChooseTheUsers( string fields, string names )
	{
		// Fields are split on spaces, so "vSEARCH= vSEARCHFILTER=ali" sends an empty search, and
		// no value can contain a space.
		Assert.Equal( names, Names( Render( fields.Split( ' ' ) ) ) );
	}

	[Fact]
	public void PagingButtonsMoveThroughThePages( )
	{
		string next = Render( "vCURRENTPAGE=1", "_EventName=e20071_client" );
		Assert.Equal( "mallory oscar peggy trent", Names( next ) );
		Assert.Contains( "id=\"vCURRENTPAGE\" value=\"2\"", next );
		Assert.Contains( "id=\"vPAGINATIONTOKEN\" value=\"00000000-0000-0000-0000-000000000015\"", next );
		Assert.True( ! Disabled( next, "FIRST" ) && ! Disabled( next, "PREVIOUS" ) && Disabled( next, "NEXT" ) );
		string previous = Render( "vCURRENTPAGE=2", "_EventName=e19071_client" );
		Assert.StartsWith( "admin", Names( previous ) );
		Assert.True( Disabled( previous, "FIRST" ) && Disabled( previous, "PREVIOUS" ) );
		// Next from the last page still lists that page's users.
		Assert.Equal( "mallory oscar peggy trent", Names( Render( "vCURRENTPAGE=2", "_EventName=e20071_client" ) ) );
		Assert.StartsWith( "admin", Names( Render( "vCURRENTPAGE=2", "_EventName=e18071_client" ) ) );
	}

	[Fact]
	public void ListsTheRepositoryNamedByTheEnvironment( )
	{
		string file = Path.GetTempFileName( );
		// The first line holds the anonymous GUID and the user identification; the second is the
		// only user, so a single row is expected.
		File.WriteAllText( file, "a\temail\nb\tzoe\tZoe\tZed\tzoe@example.com\tF\tlocal\tT\tF\tF\tT\tF\t\t\t\n" );
		Environment.SetEnvironmentVariable( "SECURITY_REPOSITORY", file );
		string html = Render( );
		// Cleared before asserting, so that the process-wide variable doesn't send later renders
		// to the temporary file.
		Environment.SetEnvironmentVariable( "SECURITY_REPOSITORY", null );
		Assert.Contains( "id=\"vEMAIL_0001\" class=\"\">zoe@example.com", html );
		Assert.DoesNotContain( "vNAME_", html );
		Assert.DoesNotContain( "vEMAIL_0002", html );
	}

	[Fact]
	public void MessagesComponentDrawsTheList( )
	{
		GxContext context = new( new( ) );
		context.GX_msglist.Add( "Saved <ok>" );
		// Looks gam_messages up by namespace and name in gam_wwusers' assembly and passes the
		// context to its constructor.
		GXWebComponent component = GXHttpHandler.getWebComponent( typeof( gam_wwusers ), "GeneXus.Security.Backend", "gam_messages", new Object[] { context } );
		component.componentprepare( new Object[] { "W0110", "" } );
		component.componentdraw( );
		// The message's angle brackets come out HTML-encoded.
		Assert.Equal( "<div id=\"W0110\"><span class=\"gx-message\">Saved &lt;ok&gt;</span></div>", context.response.ToString( ) );
	}
}
