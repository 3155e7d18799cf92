// Stand-in of the web runtime that hosts the pages: a plain host that serves plain, non-Ajax
// requests, with only the members that the page and the messages component call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.WebControls;
namespace GeneXus.Application
{
	public class GxContext
	{
		public Dictionary<string, string> fields;
		public StringBuilder response = new( );
		public msglist GX_msglist = new( );
		public bool outputEnabled = true;
		public GxContext( Dictionary<string, string> fields ) => this.fields = fields;
		public GxContext localUtil => this;
		public GxContext httpAjaxContext => this;
		public void WriteHtmlText( string text )
		{
			if ( outputEnabled )
			{
				response.Append( text );
			}
		}
		public void SetWrapped( bool wrapped ) { }
		/// <summary>
		/// Returns the value unchanged and ignores the picture in this stub, unlike GeneXus, whose
		/// Format applies the picture to the value.
		/// </summary>
		public string Format( string value, string picture ) => value;
		public void ajax_rsp_assign_sdt_attri( string component, bool sendAjax, string name, object value ) { }
		public void ajax_rspStartCmp( string name ) { }
		public void ajax_rspEndCmp( ) { }
		public string GetTheme( ) => "Default";
		public bool isSpaRequest( ) => false;
		public void AddJavascriptSource( string file, string query, bool async, bool defer ) => WriteHtmlText( "<script" + GxWebStd.Attr( "src", file + query ) + "></script>" );
		public string GetLanguageProperty( string name ) => "en";
	}
}
namespace GeneXus.Utils
{
	public class msglist : List<string> { }

	public class GxCollection<T> : List<T>
	{
		public object Item( int index ) => this[index - 1];
	}

	public static class StringUtil
	{
		public static string RTrim( string s ) => s.TrimEnd( );
		public static string Trim( string s ) => s.Trim( );
		public static string LTrim( string s ) => s.TrimStart( );
		public static string Lower( string s ) => s.ToLower( );
		public static int Len( string s ) => s.Length;
		public static int StrCmp( string a, string b ) => String.CompareOrdinal( a, b );
		static string Str( decimal value, int length, int decimals ) => Math.Round( value, decimals ).ToString( "F" + decimals, CultureInfo.InvariantCulture ).PadLeft( length );
		public static string LTrimStr( decimal value, int length, int decimals ) => Str( value, length, decimals ).TrimStart( );
		public static string NToC( decimal value, int length, int decimals, string decimalPoint, string thousandsSeparator ) => Str( value, length, decimals ).Replace( ".", decimalPoint );
	}
}
namespace GeneXus.Http
{
	public class GXHttpHandler
	{
		static readonly byte[] key = RandomNumberGenerator.GetBytes( 32 );
		public GxContext context;
		public GXWebForm Form = new( );
		public static GXWebComponent getWebComponent( Type type, string nameSpace, string name, Object[] args ) => (GXWebComponent)Activator.CreateInstance( type.Assembly.GetType( nameSpace + "." + name ), args );
		public void AssignAttri( string component, bool sendAjax, string name, string value ) { }
		public void AssignProp( string component, bool sendAjax, string control, string property, string value, bool sendAjaxProp ) { }
		public void DoAjaxLoad( int grid, GXWebRow row ) { }
		/// <summary>
		/// Both are fixed to false in this stub, so every request counts as a plain post; GeneXus
		/// derives them from the request.
		/// </summary>
		public bool isFullAjaxMode( ) => false;
		public bool isAjaxCallMode( ) => false;
		public string GetSecureSignedToken( string component, string value, GxContext context ) => Convert.ToHexString( HMACSHA256.HashData( key, Encoding.UTF8.GetBytes( value ) ) );
		public void AddStyleSheetFile( string file, string query ) => context.WriteHtmlText( "<link rel=\"stylesheet\"" + GxWebStd.Attr( "href", file + query ) + "/>" );
		public void AddThemeStyleSheetFile( string folder, string file, string query ) => AddStyleSheetFile( folder + "/" + file, query );
		public string GetCacheInvalidationToken( ) => GetType( ).Assembly.ManifestModule.ModuleVersionId.ToString( "N" );
		public bool isOutputEnabled( ) => context.outputEnabled;
		public void enableOutput( ) => context.outputEnabled = true;
		public void disableOutput( ) => context.outputEnabled = false;
		public string cgiGet( string name ) => context.fields.GetValueOrDefault( name, "" );
		public void cleanup( ) { }
	}

	public abstract class GXDataArea : GXHttpHandler
	{
		public abstract void setparameters( Object[] obj );
		public abstract string getresponse( string sGXDynURL );
	}

	public abstract class GXWebComponent : GXHttpHandler
	{
		public string Name;
		public void ComponentInit( ) { }
		public void setjustcreated( ) { }
		public abstract void componentprepare( Object[] obj );
		public void componentbind( Object[] obj ) { }
		public abstract void componentdraw( );
		public void componentthemes( ) { }
	}
}
namespace GeneXus.WebControls
{
	public class GXWebRow { }

	public class GXWebForm
	{
		public GxCollection<string> Jscriptsrc = new( );
	}

	public static class GxWebStd
	{
		public static string Attr( string name, string value ) => " " + name + "=\"" + WebUtility.HtmlEncode( value ) + "\"";
		public static void gx_hidden_field( GxContext context, string name, string value ) => context.WriteHtmlText( "<input type=\"hidden\"" + Attr( "name", name ) + Attr( "id", name ) + Attr( "value", value ) + "/>" );
		public static void gx_table_start( GxContext context, string id, string name, string caption, string cls, int border, string align, string tooltip, int cellpadding, int cellspacing, string style, string rules, string attributes, int ajax ) => context.WriteHtmlText( "<table" + Attr( "id", id ) + Attr( "class", cls ) + Attr( "style", style ) + ">" );
		public static void gx_button_ctrl( GxContext context, string id, string onclick, string caption, string jsonclick, int type, string tooltip, string help, string style, string cls, int visible, int enabled, string kind, string evt, string tags, string attributes, int ajax, string helpFile ) => context.WriteHtmlText( "<input type=\"button\"" + Attr( "id", id ) + Attr( "class", cls ) + Attr( "value", caption ) + Attr( "data-event", evt ) + ( enabled == 0 ? " disabled" : "" ) + "/>" );
	}
}
