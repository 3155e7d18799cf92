/*
 * Renders the users list page from posted form fields. PA072 reads the filter, search, date and
 * paging fields once per request. WS072 writes the page and the messages component, applies a
 * First, Previous or Next event to the page number and then lists the grid. WE072 writes the page
 * number and pagination token back as hidden fields so the next post resumes from them.
 * sendrow_252 draws one grid row and suffixes its controls with the record number.
 */
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Http;
using System;
using System.Globalization;
using System.Net;
using GeneXus.WebControls;
using GeneXus.Programs.genexussecurity;
namespace GeneXus.Security.Backend
{
	public partial class gam_wwusers
	{
		public gam_wwusers( GxContext context )
		{
			this.context = context;
		}

		protected void createObjects( )
		{
			LclMsgLst = new msglist();
			AV35GAMUserFilter = new SdtGAMUserFilter();
			GridwwRow = new GXWebRow();
		}

		protected void initialize( )
		{
			WebComp_Wcmessages_Component = "";
		}

		/// <summary>
		/// A visibility of 1 makes cell_252 draw the name and email cells; the internal names
		/// become the paging buttons' ids.
		/// </summary>
		protected void initialize_properties( )
		{
			edtavName_Visible = 1;
			edtavEmail_Visible = 1;
			tblGam_pagingww_tblpagingbuttons_Internalname = "GAM_PAGINGWW_TBLPAGINGBUTTONS";
			bttGam_pagingww_btnfirst_Internalname = "GAM_PAGINGWW_BTNFIRST";
			bttGam_pagingww_btnprevious_Internalname = "GAM_PAGINGWW_BTNPREVIOUS";
			bttGam_pagingww_btnnext_Internalname = "GAM_PAGINGWW_BTNNEXT";
		}

		protected void PA072( )
		{
			// Fields are read only on the first call, so a later call keeps the values, including
			// a page number that an event has since changed.
			if ( nDonePA == 0 )
			{
				/* Start Routine */
				AV22Repository = new SdtGAMRepository(context).get();
				S112( ) ;
				AV18FilUserGender = cgiGet( "vFILUSERGENDER");
				AV13FilAutType = cgiGet( "vFILAUTTYPE");
				// A missing or non-numeric role field gives 0, since TryParse outputs 0 on
				// failure.
				long.TryParse( cgiGet( "vFILROL"), out AV14FilRol);
				AV43ShowUsers = cgiGet( "vSHOWUSERS");
				AV25Search = cgiGet( "vSEARCH");
				AV26SearchFilter = cgiGet( "vSEARCHFILTER");
				AV45UserAuthenticatedDateFrom = cgiGetDate( "vUSERAUTHENTICATEDDATEFROM");
				AV46UserAuthenticatedDateTo = cgiGetDate( "vUSERAUTHENTICATEDDATETO");
				AV48UserRegisterDateFrom = cgiGetDate( "vUSERREGISTERDATEFROM");
				AV49UserRegisterDateTo = cgiGetDate( "vUSERREGISTERDATETO");
				// A missing, non-numeric or out-of-range page falls back to 1: "" or "abc" gives 1
				// and "2" gives 2, while "0" parses and stays 0.
				if ( ! short.TryParse( cgiGet( "vCURRENTPAGE"), out AV10CurrentPage) )
				{
					AV10CurrentPage = 1;
				}
				AV51PaginationToken = cgiGet( "vPAGINATIONTOKEN");
				nDonePA = 1;
			}
		}

		/// <summary>
		/// Only yyyy-MM-dd in the invariant culture is accepted; any other text, a missing field
		/// included, yields DateTime.MinValue rather than an error.
		/// </summary>
		protected DateTime cgiGetDate( string sName )
		{
			DateTime.TryParseExact( cgiGet( sName), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dDate);
			return dDate ;
		}

		/// <summary>
		/// The event runs after the header and messages are written but before E17072 lists the
		/// grid, so the rows follow the page number as the event left it. No event, or an unknown
		/// one, keeps the posted page, and the names match case-sensitively.
		/// </summary>
		protected void WS072( )
		{
			context.WriteHtmlText( "<!DOCTYPE html><html><head>") ;
			define_styles( ) ;
			context.WriteHtmlText( "</head><body><form method=\"post\"><div id=\"gxHTMLWrpW0110\">") ;
			WebComp_Wcmessages.componentdraw();
			context.WriteHtmlText( "</div><table id=\"GridwwContainerTbl\">") ;
			sEvt = cgiGet( "_EventName");
			if ( StringUtil.StrCmp(sEvt, "e18071_client") == 0 )
			{
				E18071( ) ;
			}
			else if ( StringUtil.StrCmp(sEvt, "e19071_client") == 0 )
			{
				E19071( ) ;
			}
			else if ( StringUtil.StrCmp(sEvt, "e20071_client") == 0 )
			{
				E20071( ) ;
			}
			// Starting the counter at 0 gives the first row the suffix 0001, since sendrow_252
			// adds 1.
			GRIDWW_nCurrentRecord = 0;
			E17072( ) ;
			context.WriteHtmlText( "</table><div>") ;
			wb_table1_41_072( true) ;
		}

		protected void E18071( )
		{
			/* 'First' Routine */
			AV10CurrentPage = 1;
		}

		/// <summary>
		/// Short arithmetic yields int, hence the cast back; a posted page 3 becomes 2.
		/// </summary>
		protected void E19071( )
		{
			/* 'Previous' Routine */
			AV10CurrentPage = (short)(AV10CurrentPage-1);
		}

		protected void E20071( )
		{
			/* 'Next' Routine */
			AV10CurrentPage = (short)(AV10CurrentPage+1);
		}

		/// <summary>
		/// Closes the div that WS072 opens after the grid table, and only when wbgen is true.
		/// </summary>
		protected void wb_table1_41_072e( bool wbgen )
		{
			if ( wbgen )
			{
				context.WriteHtmlText( "</div>") ;
			}
		}

		/// <summary>
		/// These are written before the form closes so that the next post returns them to PA072;
		/// LTrimStr renders 2 as "   2" at width 4, then trims it to "2".
		/// </summary>
		protected void WE072( )
		{
			GxWebStd.gx_hidden_field( context, "vCURRENTPAGE", StringUtil.LTrimStr( (decimal)(AV10CurrentPage), 4, 0));
			GxWebStd.gx_hidden_field( context, "vPAGINATIONTOKEN", StringUtil.RTrim( AV51PaginationToken));
			include_jscripts( ) ;
			context.WriteHtmlText( "</form></body></html>") ;
		}

		protected int subGridww_fnc_Recordsperpage( )
		{
			return 10 ;
		}

		protected void sendrow_252( )
		{
			// The suffix is the 1-based record number in four digits: GRIDWW_nCurrentRecord 2
			// gives 0003, as in the id vSTATUS_0003.
			sGXsfl_25_idx = (GRIDWW_nCurrentRecord+1).ToString("0000");
			SubsflControlProps_252( ) ;
			context.WriteHtmlText( "<tr>") ;
			cell_252( edtavName_Internalname, AV21Name, "", edtavName_Visible);
			cell_252( edtavEmail_Internalname, AV11Email, "", edtavEmail_Visible);
			cell_252( edtavFirstname_Internalname, AV19FirstName, "", 1);
			cell_252( edtavLastname_Internalname, AV20LastName, "", 1);
			cell_252( edtavAuthenticationtypename_Internalname, AV6AuthenticationTypeName, "", 1);
			cell_252( edtavStatus_Internalname, AV44Status, edtavStatus_Class, 1);
			cell_252( edtavBtnroles_Internalname, AV32BtnRoles, "", edtavBtnroles_Visible);
			cell_252( edtavBtnpermissions_Internalname, AV31BtnPermissions, "", edtavBtnpermissions_Visible);
			cell_252( edtavBtnupd_Internalname, AV8BtnUpd, "", edtavBtnupd_Visible);
			GxWebStd.gx_hidden_field( context, edtavUserguid_Internalname, AV47UserGUID);
			context.WriteHtmlText( "</tr>") ;
		}

		/// <summary>
		/// A flag of 0 drops the whole td, so later columns shift left instead of leaving a blank
		/// cell; only the value is HTML-encoded.
		/// </summary>
		protected void cell_252( string sName, string sValue, string sClass, int nVisible )
		{
			if ( nVisible != 0 )
			{
				context.WriteHtmlText( "<td><span id=\""+sName+"\" class=\""+sClass+"\">"+WebUtility.HtmlEncode( sValue)+"</span></td>") ;
			}
		}

		private msglist BackMsgLst, LclMsgLst;
		private SdtGAMUserFilter AV35GAMUserFilter;
		private SdtGAMRepository AV22Repository;
		private SdtGAMUser AV34GAMUser;
		private GxCollection<SdtGAMUser> AV50GAMUsers;
		private GxCollection<string> AV33GAMErrorCollection;
		private GXWebComponent WebComp_Wcmessages;
		private GXWebRow GridwwRow;
		private bool returnInSub, bGXsfl_25_Refreshing, bDynCreated_Wcmessages;
		/// <summary>
		/// AV10CurrentPage is the page number carried between posts; nDonePA stays 0 until PA072
		/// has read the fields.
		/// </summary>
		private short nGotPars, nGXWrapped, nDonePA, AV9CountUsers, AV10CurrentPage, wbStart, subGridww_Islastpage, GRIDWW_nEOF;
		private int AV56UserIndex, subGridww_Recordcount, idxLst, edtavBtnroles_Visible, edtavBtnpermissions_Visible, edtavBtnupd_Visible, edtavName_Visible, edtavEmail_Visible, bttGam_pagingww_btnfirst_Enabled, bttGam_pagingww_btnprevious_Enabled, bttGam_pagingww_btnnext_Enabled;
		private long AV14FilRol, GRIDWW_nCurrentRecord, GRIDWW_nFirstRecordOnPage;
		private DateTime AV45UserAuthenticatedDateFrom, AV46UserAuthenticatedDateTo, AV48UserRegisterDateFrom, AV49UserRegisterDateTo;
		private string sEvt, sDynURL, AV18FilUserGender, AV13FilAutType, AV43ShowUsers, AV25Search, AV26SearchFilter, AV51PaginationToken, AV32BtnRoles, AV31BtnPermissions, AV8BtnUpd, AV6AuthenticationTypeName, AV47UserGUID, AV21Name, AV19FirstName, AV20LastName, AV11Email, AV44Status, edtavStatus_Class;
		private string edtavName_Internalname, edtavEmail_Internalname, edtavFirstname_Internalname, edtavLastname_Internalname, edtavAuthenticationtypename_Internalname, edtavStatus_Internalname, edtavBtnroles_Internalname, edtavBtnpermissions_Internalname, edtavBtnupd_Internalname, edtavUserguid_Internalname;
		private string WebComp_Wcmessages_Component, tblGam_pagingww_tblpagingbuttons_Internalname, bttGam_pagingww_btnfirst_Internalname, bttGam_pagingww_btnprevious_Internalname, bttGam_pagingww_btnnext_Internalname;
		private string sStyleString, TempTags, ClassString, StyleString, bttGam_pagingww_btnfirst_Jsonclick, bttGam_pagingww_btnprevious_Jsonclick, bttGam_pagingww_btnnext_Jsonclick, sGXsfl_25_idx, sGXsfl_25_fel_idx;
	}
}
