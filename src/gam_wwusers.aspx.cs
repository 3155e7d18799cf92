/*
 * Serves the page that lists the users of the security repository in a paged grid, with filters
 * for status, gender, authentication type, role, search text and date ranges. getresponse swaps in
 * a local message list, runs the page phases and then restores the caller's list. E17072 turns the
 * filter variables into one user filter, fetches a single page from the repository and writes each
 * user into row variables and the grid. It also sets the Enabled fields of the First, Previous and
 * Next buttons, which wb_table1_41_072 reads when it draws those buttons. The other methods set
 * per-row control names, styles, scripts and the embedded messages component.
 */
using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Http;
using System;
using GeneXus.WebControls;
namespace GeneXus.Security.Backend
{
	public partial class gam_wwusers : GeneXus.Http.GXDataArea
	{
		/// <summary>
		/// The incoming parameter array is not read; setting parameters only builds the objects and
		/// runs initialization.
		/// </summary>
		public override void setparameters( Object[] obj )
		{
			createObjects();
			initialize();
		}

		public void responsestatic( string sGXDynURL )
		{
		}

		public override string getresponse( string sGXDynURL )
		{
			initialize_properties( ) ;
			// The caller's message list is saved here and put back after cleanup, so messages
			// raised while this page runs stay in LclMsgLst.
			BackMsgLst = context.GX_msglist;
			context.GX_msglist = LclMsgLst;
			sDynURL = sGXDynURL;
			nGotPars = 1;
			nGXWrapped = 1;
			context.SetWrapped(true);
			// The three phases run in this order inside the wrapped context, and the wrapped flag
			// is cleared only after cleanup.
			PA072( ) ;
			WS072( ) ;
			WE072( ) ;
			cleanup();
			context.SetWrapped(false);
			context.GX_msglist = BackMsgLst;
			// The page output goes through the context, so the returned string is always empty.
			return "" ;
		}

		private void E17072( )
		{
			/* Get_coll_rows_for_page Routine */
			returnInSub = false;
			// Counts the users placed on this page; the Next button check after the loop compares
			// it with the page size.
			AV9CountUsers = 0;
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV18FilUserGender)) )
			{
				AV35GAMUserFilter.gxTpr_Gender = AV18FilUserGender;
			}
			AV35GAMUserFilter.gxTpr_Authenticationtypename = AV13FilAutType;
			AV35GAMUserFilter.gxTpr_Loadcustomattributes = false;
			AV35GAMUserFilter.gxTpr_Returnanonymoususer = false;
			AV35GAMUserFilter.gxTpr_Searchrolesinherited = true;
			// A date filter is copied only when it is later than DateTime.MinValue, so an empty
			// date leaves that bound out of the filter.
			if ( DateTime.MinValue < AV45UserAuthenticatedDateFrom )
			{
				AV35GAMUserFilter.gxTpr_Authenticateddatefrom = AV45UserAuthenticatedDateFrom;
			}
			if ( DateTime.MinValue < AV46UserAuthenticatedDateTo )
			{
				AV35GAMUserFilter.gxTpr_Authenticateddateto = AV46UserAuthenticatedDateTo;
			}
			if ( DateTime.MinValue < AV48UserRegisterDateFrom )
			{
				AV35GAMUserFilter.gxTpr_Registereddatefrom = AV48UserRegisterDateFrom;
			}
			if ( DateTime.MinValue < AV49UserRegisterDateTo )
			{
				AV35GAMUserFilter.gxTpr_Registereddateto = AV49UserRegisterDateTo;
			}
			// Each status choice sets its own mix of "A", "T" and "F" flags. Active, Inactive and
			// Blocked do not assign Isdeleted, and a value matching no branch assigns none of the
			// four. A flag that is not assigned keeps whatever value the filter object already
			// holds.
			if ( StringUtil.StrCmp(AV43ShowUsers, "(All)") == 0 )
			{
				AV35GAMUserFilter.gxTpr_Isactive = "A";
				AV35GAMUserFilter.gxTpr_Isblocked = "A";
				AV35GAMUserFilter.gxTpr_Isdeleted = "A";
				AV35GAMUserFilter.gxTpr_Isenabledinrepository = "A";
			}
			else if ( StringUtil.StrCmp(AV43ShowUsers, "Active") == 0 )
			{
				AV35GAMUserFilter.gxTpr_Isactive = "T";
				AV35GAMUserFilter.gxTpr_Isblocked = "F";
				AV35GAMUserFilter.gxTpr_Isenabledinrepository = "T";
			}
			else if ( StringUtil.StrCmp(AV43ShowUsers, "Inactive") == 0 )
			{
				AV35GAMUserFilter.gxTpr_Isactive = "F";
				AV35GAMUserFilter.gxTpr_Isblocked = "A";
				AV35GAMUserFilter.gxTpr_Isenabledinrepository = "T";
			}
			else if ( StringUtil.StrCmp(AV43ShowUsers, "Blocked") == 0 )
			{
				AV35GAMUserFilter.gxTpr_Isactive = "A";
				AV35GAMUserFilter.gxTpr_Isblocked = "T";
				AV35GAMUserFilter.gxTpr_Isenabledinrepository = "T";
			}
			else if ( StringUtil.StrCmp(AV43ShowUsers, "Disabled") == 0 )
			{
				AV35GAMUserFilter.gxTpr_Isdeleted = "F";
				AV35GAMUserFilter.gxTpr_Isblocked = "A";
				AV35GAMUserFilter.gxTpr_Isactive = "A";
				AV35GAMUserFilter.gxTpr_Isenabledinrepository = "F";
			}
			else if ( StringUtil.StrCmp(AV43ShowUsers, "Deleted") == 0 )
			{
				AV35GAMUserFilter.gxTpr_Isdeleted = "T";
				AV35GAMUserFilter.gxTpr_Isblocked = "A";
				AV35GAMUserFilter.gxTpr_Isactive = "A";
				AV35GAMUserFilter.gxTpr_Isenabledinrepository = "A";
			}
			// The main search box takes priority over the second search field. Either text is sent
			// with a leading percent sign, so "ann" becomes "%ann".
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV25Search)) )
			{
				AV35GAMUserFilter.gxTpr_Searchable = "%"+AV25Search;
			}
			else if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV26SearchFilter)) )
			{
				AV35GAMUserFilter.gxTpr_Searchable = "%"+AV26SearchFilter;
			}
			// A role value of -1 asks for users with no role; any other value, zero included, is
			// passed on as a role id.
			if ( AV14FilRol == -1 )
			{
				AV35GAMUserFilter.gxTpr_Withoutroles = true;
			}
			else
			{
				AV35GAMUserFilter.gxTpr_Roleid = AV14FilRol;
			}
			// The page size is set as the filter limit, so the repository returns at most one page
			// of users per call.
			AV35GAMUserFilter.gxTpr_Limit = subGridww_fnc_Recordsperpage( );
			AV35GAMUserFilter.gxTpr_Currentpage = AV10CurrentPage;
			AV35GAMUserFilter.gxTpr_Paginationtoken = AV51PaginationToken;
			// The filter is passed by reference, so the call can update the pagination token and
			// current page, which are then read back from it.
			AV50GAMUsers = new GeneXus.Programs.genexussecurity.SdtGAMRepository(context).getusersorderby(ref AV35GAMUserFilter, 0, out AV33GAMErrorCollection);
			AV51PaginationToken = AV35GAMUserFilter.gxTpr_Paginationtoken;
			AssignAttri("", false, "AV51PaginationToken", AV51PaginationToken);
			// The token is also written out with a signed hash, so the value sent back by the
			// client can be checked against it.
			GxWebStd.gx_hidden_field( context, "gxhash_vPAGINATIONTOKEN", GetSecureSignedToken( "", StringUtil.RTrim( context.localUtil.Format( AV51PaginationToken, "")), context));
			AV10CurrentPage = (short)(AV35GAMUserFilter.gxTpr_Currentpage);
			AssignAttri("", false, "AV10CurrentPage", StringUtil.LTrimStr( AV10CurrentPage, 4, 0));
			AV56UserIndex = 1;
			// The repository collection is indexed from 1, which is why the loop starts at 1 and
			// runs up to Count inclusive.
			while ( AV56UserIndex <= AV50GAMUsers.Count )
			{
				AV34GAMUser = ((GeneXus.Programs.genexussecurity.SdtGAMUser)AV50GAMUsers.Item(AV56UserIndex));
				AV9CountUsers = (short)(AV9CountUsers+1);
				AV32BtnRoles = "ROLES";
				AssignAttri("", false, edtavBtnroles_Internalname, AV32BtnRoles);
				AV31BtnPermissions = "PERMISSIONS";
				AssignAttri("", false, edtavBtnpermissions_Internalname, AV31BtnPermissions);
				AV8BtnUpd = "EDIT";
				AssignAttri("", false, edtavBtnupd_Internalname, AV8BtnUpd);
				AV6AuthenticationTypeName = AV34GAMUser.gxTpr_Authenticationtypename;
				AssignAttri("", false, edtavAuthenticationtypename_Internalname, AV6AuthenticationTypeName);
				AV47UserGUID = AV34GAMUser.gxTpr_Guid;
				AssignAttri("", false, edtavUserguid_Internalname, AV47UserGUID);
				AV21Name = AV34GAMUser.gxTpr_Name;
				AssignAttri("", false, edtavName_Internalname, AV21Name);
				AV19FirstName = AV34GAMUser.gxTpr_Firstname;
				AssignAttri("", false, edtavFirstname_Internalname, AV19FirstName);
				AV20LastName = AV34GAMUser.gxTpr_Lastname;
				AssignAttri("", false, edtavLastname_Internalname, AV20LastName);
				AV11Email = AV34GAMUser.gxTpr_Email;
				AssignAttri("", false, edtavEmail_Internalname, AV11Email);
				AV44Status = AV34GAMUser.gxTpr_Status;
				AssignAttri("", false, edtavStatus_Internalname, AV44Status);
				// The badge style follows the user's status text; any status not named here, such
				// as an active user, gets "badge-success".
				if ( StringUtil.StrCmp(AV34GAMUser.gxTpr_Status, "Deleted") == 0 )
				{
					edtavStatus_Class = "badge-disabled";
				}
				else if ( StringUtil.StrCmp(AV34GAMUser.gxTpr_Status, "Blocked") == 0 )
				{
					edtavStatus_Class = "badge-danger";
				}
				else if ( StringUtil.StrCmp(AV34GAMUser.gxTpr_Status, "Inactive") == 0 )
				{
					edtavStatus_Class = "badge-warning";
				}
				else if ( StringUtil.StrCmp(AV34GAMUser.gxTpr_Status, "Disabled") == 0 )
				{
					edtavStatus_Class = "badge-info";
				}
				else
				{
					edtavStatus_Class = "badge-success";
				}
				edtavBtnroles_Visible = 1;
				edtavBtnpermissions_Visible = 1;
				edtavBtnupd_Visible = 1;
				// The GUIDs are compared after trimming. The anonymous user and any
				// auto-registered user get no Roles, Permissions or Edit buttons.
				if ( StringUtil.StrCmp(StringUtil.Trim( AV34GAMUser.gxTpr_Guid), StringUtil.Trim( AV22Repository.gxTpr_Anonymoususerguid)) == 0 )
				{
					edtavBtnroles_Visible = 0;
					edtavBtnpermissions_Visible = 0;
					edtavBtnupd_Visible = 0;
				}
				if ( AV34GAMUser.gxTpr_Isautoregistereduser )
				{
					edtavBtnroles_Visible = 0;
					edtavBtnpermissions_Visible = 0;
					edtavBtnupd_Visible = 0;
				}
				// When users are identified by email the name column is hidden, and when they are
				// identified by name the email column is hidden.
				if ( StringUtil.StrCmp(AV22Repository.gxTpr_Useridentification, "email") == 0 )
				{
					edtavName_Visible = 0;
				}
				else if ( StringUtil.StrCmp(AV22Repository.gxTpr_Useridentification, "name") == 0 )
				{
					edtavEmail_Visible = 0;
				}
				if ( wbStart != -1 )
				{
					wbStart = 25;
				}
				// A row is sent on the last page, or when its record number falls in the current
				// window. For example, with the first record at 10 and a page size of 10, records
				// 10 through 19 are sent.
				if ( ( subGridww_Islastpage == 1 ) || ( GRIDWW_nCurrentRecord >= GRIDWW_nFirstRecordOnPage ) && ( GRIDWW_nCurrentRecord < GRIDWW_nFirstRecordOnPage + subGridww_fnc_Recordsperpage( ) ) )
				{
					sendrow_252( ) ;
				}
				// The end flag is computed before the record counter moves on: it is 1 while the
				// current record is still inside the page window.
				GRIDWW_nEOF = (short)(((GRIDWW_nCurrentRecord<GRIDWW_nFirstRecordOnPage+subGridww_fnc_Recordsperpage( )) ? 1 : 0));
				GxWebStd.gx_hidden_field( context, "GRIDWW_nEOF", StringUtil.LTrim( StringUtil.NToC( GRIDWW_nEOF, 1, 0, ".", "")));
				GRIDWW_nCurrentRecord = GRIDWW_nCurrentRecord+1;
				subGridww_Recordcount = (int)(GRIDWW_nCurrentRecord);
				if ( isFullAjaxMode( ) && ! bGXsfl_25_Refreshing )
				{
					DoAjaxLoad(25, GridwwRow);
				}
				AV56UserIndex = AV56UserIndex+1;
			}
			// The threshold is the page size set as the filter's limit. When the last page holds
			// exactly that many users, Next stays enabled even though no further page exists.
			if ( AV9CountUsers < subGridww_fnc_Recordsperpage( ) )
			{
				bttGam_pagingww_btnnext_Enabled = 0;
				AssignProp("", false, bttGam_pagingww_btnnext_Internalname, "Enabled", StringUtil.LTrimStr( bttGam_pagingww_btnnext_Enabled, 5, 0), true);
			}
			else
			{
				bttGam_pagingww_btnnext_Enabled = 1;
				AssignProp("", false, bttGam_pagingww_btnnext_Internalname, "Enabled", StringUtil.LTrimStr( bttGam_pagingww_btnnext_Enabled, 5, 0), true);
			}
			// First and Previous are enabled only when the page number read back from the filter
			// is above 1.
			if ( AV10CurrentPage > 1 )
			{
				bttGam_pagingww_btnfirst_Enabled = 1;
				AssignProp("", false, bttGam_pagingww_btnfirst_Internalname, "Enabled", StringUtil.LTrimStr( bttGam_pagingww_btnfirst_Enabled, 5, 0), true);
				bttGam_pagingww_btnprevious_Enabled = 1;
				AssignProp("", false, bttGam_pagingww_btnprevious_Internalname, "Enabled", StringUtil.LTrimStr( bttGam_pagingww_btnprevious_Enabled, 5, 0), true);
			}
			else
			{
				bttGam_pagingww_btnfirst_Enabled = 0;
				AssignProp("", false, bttGam_pagingww_btnfirst_Internalname, "Enabled", StringUtil.LTrimStr( bttGam_pagingww_btnfirst_Enabled, 5, 0), true);
				bttGam_pagingww_btnprevious_Enabled = 0;
				AssignProp("", false, bttGam_pagingww_btnprevious_Internalname, "Enabled", StringUtil.LTrimStr( bttGam_pagingww_btnprevious_Enabled, 5, 0), true);
			}
			// The whole filter, including the updated token and page, is returned in the Ajax
			// response for the next request.
			context.httpAjaxContext.ajax_rsp_assign_sdt_attri("", false, "AV35GAMUserFilter", AV35GAMUserFilter);
		}

		/// <summary>
		/// Loads the GAM_Messages web component into slot W0110. The name check ignores case, so a
		/// new instance is created only when a different component is loaded. The component is
		/// prepared and bound each time.
		/// </summary>
		protected void S112( )
		{
			returnInSub = false;
			bDynCreated_Wcmessages = true;
			if ( StringUtil.StrCmp(StringUtil.Lower( WebComp_Wcmessages_Component), StringUtil.Lower( "GAM_Messages")) != 0 )
			{
				WebComp_Wcmessages = GXHttpHandler.getWebComponent(GetType(), "GeneXus.Security.Backend", "gam_messages", new Object[] {context});
				WebComp_Wcmessages.ComponentInit();
				WebComp_Wcmessages.Name = "GAM_Messages";
				WebComp_Wcmessages_Component = "GAM_Messages";
			}
			if ( StringUtil.Len( WebComp_Wcmessages_Component) != 0 )
			{
				WebComp_Wcmessages.setjustcreated();
				WebComp_Wcmessages.componentprepare(new Object[] {"W0110",""});
				WebComp_Wcmessages.componentbind(new Object[] {});
			}
			// bDynCreated_Wcmessages is set to true just above, so the component is drawn into its
			// wrapper on any full Ajax or Ajax call request.
			if ( isFullAjaxMode( ) || ( isAjaxCallMode( ) && bDynCreated_Wcmessages ) )
			{
				context.httpAjaxContext.ajax_rspStartCmp("gxHTMLWrpW0110");
				WebComp_Wcmessages.componentdraw();
				context.httpAjaxContext.ajax_rspEndCmp();
			}
		}

		/// <summary>
		/// Draws a one-row table holding the First, Previous and Next buttons. Each button's
		/// enabled state comes from the field that E17072 sets, and each click raises a client
		/// event for grid 25.
		/// </summary>
		protected void wb_table1_41_072( bool wbgen )
		{
			if ( wbgen )
			{
				/* Table start */
				sStyleString = "";
				GxWebStd.gx_table_start( context, tblGam_pagingww_tblpagingbuttons_Internalname, tblGam_pagingww_tblpagingbuttons_Internalname, "", "table", 0, "", "", 1, 2, sStyleString, "", "", 0);
				context.WriteHtmlText( "<tr>") ;
				context.WriteHtmlText( "<td>") ;
				/* Button */
				TempTags = "  onfocus=\"gx.evt.onfocus(this, 44,'',false,'',0)\"";
				ClassString = "PagingButtonsFirst";
				StyleString = "";
				GxWebStd.gx_button_ctrl( context, bttGam_pagingww_btnfirst_Internalname, "gx.evt.setGridEvt(25,null);", "", bttGam_pagingww_btnfirst_Jsonclick, 7, "", "", StyleString, ClassString, 1, bttGam_pagingww_btnfirst_Enabled, "standard", "'',false,'e18071_client'", TempTags, "", 2, "HLP_GAM_WWUsers.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "<td>") ;
				/* Button */
				TempTags = "  onfocus=\"gx.evt.onfocus(this, 46,'',false,'',0)\"";
				ClassString = "PagingButtonsPrevious";
				StyleString = "";
				GxWebStd.gx_button_ctrl( context, bttGam_pagingww_btnprevious_Internalname, "gx.evt.setGridEvt(25,null);", "", bttGam_pagingww_btnprevious_Jsonclick, 7, "", "", StyleString, ClassString, 1, bttGam_pagingww_btnprevious_Enabled, "standard", "'',false,'e19071_client'", TempTags, "", 2, "HLP_GAM_WWUsers.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "<td>") ;
				/* Button */
				TempTags = "  onfocus=\"gx.evt.onfocus(this, 48,'',false,'',0)\"";
				ClassString = "PagingButtonsNext";
				StyleString = "";
				GxWebStd.gx_button_ctrl( context, bttGam_pagingww_btnnext_Internalname, "gx.evt.setGridEvt(25,null);", "", bttGam_pagingww_btnnext_Jsonclick, 7, "", "", StyleString, ClassString, 1, bttGam_pagingww_btnnext_Enabled, "standard", "'',false,'e20071_client'", TempTags, "", 2, "HLP_GAM_WWUsers.htm");
				context.WriteHtmlText( "</td>") ;
				context.WriteHtmlText( "</tr>") ;
				context.WriteHtmlText( "</table>") ;
				// The closing routine is called with the same flag that was passed in, whether or
				// not the table was drawn.
				wb_table1_41_072e( true) ;
			}
			else
			{
				wb_table1_41_072e( false) ;
			}
		}

		protected void define_styles( )
		{
			AddStyleSheetFile("calendar-system.css", "");
			AddThemeStyleSheetFile("GAM", context.GetTheme( )+".css", "?"+GetCacheInvalidationToken( ));
			// The themes of the messages component are added only when the component exists and
			// has a name.
			if ( ( WebComp_Wcmessages != null ) && ( StringUtil.Len( WebComp_Wcmessages_Component) != 0 ) )
			{
				WebComp_Wcmessages.componentthemes();
			}
			// Script sources must be added even when output is off for a single-page request.
			// Output is turned on for the loop and turned off again only if it was off before.
			bool outputEnabled = isOutputEnabled( );
			if ( context.isSpaRequest( ) )
			{
				enableOutput();
			}
			idxLst = 1;
			while ( idxLst <= Form.Jscriptsrc.Count )
			{
				context.AddJavascriptSource(StringUtil.RTrim( ((string)Form.Jscriptsrc.Item(idxLst))), "?202321513401450", true, true);
				idxLst = idxLst+1;
			}
			if ( ! outputEnabled )
			{
				if ( context.isSpaRequest( ) )
				{
					disableOutput();
				}
			}
		}

		protected void include_jscripts( )
		{
			// The message script name is built from the lowercased language code, so a code of
			// "EN" loads "messages.en.js".
			context.AddJavascriptSource("messages."+StringUtil.Lower( context.GetLanguageProperty( "code"))+".js", "?"+GetCacheInvalidationToken( ), false, true);
			context.AddJavascriptSource("gam_wwusers.js", "?202321513401452", false, true);
			/* End function include_jscripts */
		}

		/// <summary>
		/// Gives each grid control a name with the current row index as suffix, so a row index of
		/// "0003" gives "vNAME_0003". This must run before a row's values are assigned, because the
		/// assignments use these names.
		/// </summary>
		protected void SubsflControlProps_252( )
		{
			edtavName_Internalname = "vNAME_"+sGXsfl_25_idx;
			edtavEmail_Internalname = "vEMAIL_"+sGXsfl_25_idx;
			edtavFirstname_Internalname = "vFIRSTNAME_"+sGXsfl_25_idx;
			edtavLastname_Internalname = "vLASTNAME_"+sGXsfl_25_idx;
			edtavAuthenticationtypename_Internalname = "vAUTHENTICATIONTYPENAME_"+sGXsfl_25_idx;
			edtavStatus_Internalname = "vSTATUS_"+sGXsfl_25_idx;
			edtavBtnroles_Internalname = "vBTNROLES_"+sGXsfl_25_idx;
			edtavBtnpermissions_Internalname = "vBTNPERMISSIONS_"+sGXsfl_25_idx;
			edtavBtnupd_Internalname = "vBTNUPD_"+sGXsfl_25_idx;
			edtavUserguid_Internalname = "vUSERGUID_"+sGXsfl_25_idx;
		}

		/// <summary>
		/// Does the same naming with the index in sGXsfl_25_fel_idx instead of the current row
		/// index.
		/// </summary>
		protected void SubsflControlProps_fel_252( )
		{
			edtavName_Internalname = "vNAME_"+sGXsfl_25_fel_idx;
			edtavEmail_Internalname = "vEMAIL_"+sGXsfl_25_fel_idx;
			edtavFirstname_Internalname = "vFIRSTNAME_"+sGXsfl_25_fel_idx;
			edtavLastname_Internalname = "vLASTNAME_"+sGXsfl_25_fel_idx;
			edtavAuthenticationtypename_Internalname = "vAUTHENTICATIONTYPENAME_"+sGXsfl_25_fel_idx;
			edtavStatus_Internalname = "vSTATUS_"+sGXsfl_25_fel_idx;
			edtavBtnroles_Internalname = "vBTNROLES_"+sGXsfl_25_fel_idx;
			edtavBtnpermissions_Internalname = "vBTNPERMISSIONS_"+sGXsfl_25_fel_idx;
			edtavBtnupd_Internalname = "vBTNUPD_"+sGXsfl_25_fel_idx;
			edtavUserguid_Internalname = "vUSERGUID_"+sGXsfl_25_fel_idx;
		}
	}
}
