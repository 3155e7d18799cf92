/*
 * Writes the context's message list as a div whose id is the prefix given to componentprepare,
 * with one HTML-encoded span per message; componentprepare must run first, or the id is empty.
 */
using GeneXus.Application;
using GeneXus.Http;
using System;
using System.Net;
namespace GeneXus.Security.Backend
{
	public class gam_messages : GXWebComponent
	{
		public gam_messages( GxContext context )
		{
			this.context = context;
		}

		public override void componentprepare( Object[] obj )
		{
			sPrefix = (string)obj[0];
		}

		public override void componentdraw( )
		{
			context.WriteHtmlText( "<div id=\""+sPrefix+"\">") ;
			foreach ( string sMessage in context.GX_msglist )
			{
				context.WriteHtmlText( "<span class=\"gx-message\">"+WebUtility.HtmlEncode( sMessage)+"</span>") ;
			}
			context.WriteHtmlText( "</div>") ;
		}

		private string sPrefix;
	}
}
