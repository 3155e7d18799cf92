// The host's part: the request's fields from the arguments NAME=VALUE, the page, its response.
using System;
using System.Linq;
using GeneXus.Application;
using GeneXus.Security.Backend;

GxContext context = new( args.Select( a => a.Split( '=', 2 ) ).ToDictionary( f => f[0], f => f[1] ) );
gam_wwusers page = new( context );
page.setparameters( new Object[] { } );
page.getresponse( "" );
Console.WriteLine( context.response );
