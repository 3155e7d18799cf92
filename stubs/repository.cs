// Stand-in of the user repository API. It reads the repository from a tab-separated file: the
// path in SECURITY_REPOSITORY, else repository.tsv beside the assembly. Lines that start with #
// are skipped; the first data line holds the anonymous user's GUID and the user identification,
// each further line a user (columns as in stubs/repository.tsv).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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
			errors = new( );
			GxCollection<SdtGAMUser> users = new( );
			users.AddRange( lines( ).Skip( 1 ).Select( l => new SdtGAMUser { row = l } ).OrderBy( u => u.gxTpr_Name, StringComparer.OrdinalIgnoreCase ).Take( filter.gxTpr_Limit ) );
			return users;
		}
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
