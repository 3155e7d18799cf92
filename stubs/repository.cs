// Stand-in of the user repository API. It reads the repository from a tab-separated file: the
// path in SECURITY_REPOSITORY, else repository.tsv beside the assembly. Lines that start with #
// are skipped; the first data line holds the anonymous user's GUID and the user identification,
// each further line a user (columns as in stubs/repository.tsv). getusersorderby filters the
// users, orders them by name and returns the filter's Currentpage of them, Limit a page. The file
// holds no custom attributes and no role hierarchy, so the filter's Loadcustomattributes and
// Searchrolesinherited are taken and change nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.genexussecurity
{
	public class SdtGAMRepository
	{
		public string gxTpr_Anonymoususerguid, gxTpr_Useridentification;

		public SdtGAMRepository( GxContext context ) { }

		static List<string[]> lines( ) => File.ReadLines( Environment.GetEnvironmentVariable( "SECURITY_REPOSITORY" ) ?? Path.Combine( AppContext.BaseDirectory, "repository.tsv" ) ).Where( l => ! l.StartsWith( "#" ) ).Select( l => l.Split( '\t' ) ).ToList( );

		public SdtGAMRepository get( )
		{
			string[] first = lines( )[0];
			gxTpr_Anonymoususerguid = first[0];
			gxTpr_Useridentification = first[1];
			return this;
		}

		public GxCollection<SdtGAMUser> getusersorderby( ref SdtGAMUserFilter filter, int orderBy, out GxCollection<string> errors )
		{
			SdtGAMUserFilter f = filter;
			List<string[]> all = lines( );
			string like = "^" + Regex.Escape( f.gxTpr_Searchable ).Replace( "%", ".*" );
			errors = new( );
			List<SdtGAMUser> found = all.Skip( 1 ).Select( l => new SdtGAMUser { row = l } ).Where( u => ( f.gxTpr_Gender == "" || u.row[5] == f.gxTpr_Gender )
				&& ( f.gxTpr_Authenticationtypename == "" || u.gxTpr_Authenticationtypename == f.gxTpr_Authenticationtypename )
				&& flag( f.gxTpr_Isactive, u.row[7] ) && flag( f.gxTpr_Isblocked, u.row[8] ) && flag( f.gxTpr_Isdeleted, u.row[9] ) && flag( f.gxTpr_Isenabledinrepository, u.row[10] )
				&& within( u.row[14], f.gxTpr_Authenticateddatefrom, f.gxTpr_Authenticateddateto ) && within( u.row[13], f.gxTpr_Registereddatefrom, f.gxTpr_Registereddateto )
				&& ( f.gxTpr_Searchable == "" || u.row[1..5].Any( v => Regex.IsMatch( v, like, RegexOptions.IgnoreCase ) ) )
				&& ( f.gxTpr_Withoutroles ? u.row[12] == "" : f.gxTpr_Roleid == 0 || u.row[12].Split( ',' ).Contains( f.gxTpr_Roleid.ToString( ) ) )
				&& ( f.gxTpr_Returnanonymoususer || u.gxTpr_Guid != all[0][0] ) ).OrderBy( u => u.gxTpr_Name, StringComparer.OrdinalIgnoreCase ).ToList( );
			filter.gxTpr_Currentpage = Math.Clamp( filter.gxTpr_Currentpage, 1, Math.Max( 1, ( found.Count + filter.gxTpr_Limit - 1 ) / filter.gxTpr_Limit ) );
			GxCollection<SdtGAMUser> users = new( );
			users.AddRange( found.Skip( (int)( filter.gxTpr_Currentpage - 1 ) * filter.gxTpr_Limit ).Take( filter.gxTpr_Limit ) );
			filter.gxTpr_Paginationtoken = users.LastOrDefault( )?.gxTpr_Guid ?? "";
			return users;
		}

		static bool flag( string filter, string value ) => filter == "A" || filter == value;

		static bool within( string date, DateTime from, DateTime to ) => from == DateTime.MinValue && to == DateTime.MinValue || DateTime.TryParse( date, CultureInfo.InvariantCulture, out DateTime d ) && d >= from.Date && ( to == DateTime.MinValue || d <= to.Date );
	}

	public class SdtGAMUser
	{
		internal string[] row;
		public string gxTpr_Guid => row[0];
		public string gxTpr_Name => row[1];
		public string gxTpr_Firstname => row[2];
		public string gxTpr_Lastname => row[3];
		public string gxTpr_Email => row[4];
		public string gxTpr_Authenticationtypename => row[6];
		public bool gxTpr_Isautoregistereduser => row[11] == "T";
		public string gxTpr_Status => row[9] == "T" ? "Deleted" : row[8] == "T" ? "Blocked" : row[7] != "T" ? "Inactive" : row[10] != "T" ? "Disabled" : "Active";
	}

	public class SdtGAMUserFilter
	{
		public string gxTpr_Gender = "", gxTpr_Authenticationtypename = "", gxTpr_Isactive = "A", gxTpr_Isblocked = "A", gxTpr_Isdeleted = "F", gxTpr_Isenabledinrepository = "A", gxTpr_Searchable = "", gxTpr_Paginationtoken = "";
		public bool gxTpr_Loadcustomattributes, gxTpr_Returnanonymoususer, gxTpr_Searchrolesinherited, gxTpr_Withoutroles;
		public DateTime gxTpr_Authenticateddatefrom, gxTpr_Authenticateddateto, gxTpr_Registereddatefrom, gxTpr_Registereddateto;
		public long gxTpr_Roleid, gxTpr_Currentpage;
		public int gxTpr_Limit;
	}
}
