/*
 * Wraps one Visio application, held in myApp, to create, save, close and delete drawing documents,
 * manage pages and layers, and draw text labels, point markers, lines, axes, bars and circles on a
 * page. createDocument runs each new document through createMaster, which copies nine basic
 * masters from a stencil and adds a line master and a rectangle master, so the drawing methods can
 * later fetch masters by universal name. Documents, pages, layers and shapes cross the interface
 * as plain object handles and are cast back to Visio types inside each method. Shape cells are
 * written either one at a time through CellsSRC or in batches through SetFormulas, addressing each
 * cell by section, row and cell index (with a shape ID in front for page-level batches). Most COM
 * failures are caught, written to the trace output and reported as false or null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Sakura.GW.AbstractLayer;
using Sakura.GW.AbstractLayer.Visio;
using Sakura.GW.AbstractLayer.Draw;

namespace Sakura.GW.Visio.Draw
{
	using Visio = Microsoft.Office.Interop.Visio;

	public partial class VisioAddInLib_draw : IVisioDrawAccess, IDisposable
	{
		/// <summary>
		/// Stencil file that createMaster opens. The same string is also the key for finding the
		/// opened stencil in myApp.Documents, both to read its masters and to close it.
		/// </summary>
		const string BasicMasterName = "BASIC_M.VSS";
		/// <summary>
		/// Universal names of the nine masters copied from the stencil. drawPoint maps each
		/// PointAttribute.FormTypes value to one of them, falls back to Circle for other values,
		/// and drawCircle always uses Circle.
		/// </summary>
		const string BasicShapeName_Circle = "Circle";
		const string BasicShapeName_Triangle = "Triangle";
		const string BasicShapeName_Square = "Square";
		const string BasicShapeName_Pentagon = "Pentagon";
		const string BasicShapeName_Hexagon = "Hexagon";
		const string BasicShapeName_Heptagon = "Heptagon";
		const string BasicShapeName_Octagon = "Octagon";
		const string BasicShapeName_Star = "Star 5";
		const string BasicShapeName_Cross = "Cross";

		/// <summary>
		/// Masters that createMaster builds itself instead of copying. The rectangle master is the
		/// one drawBar and drawTitleMany drop.
		/// </summary>
		const string CommonShapeName_Line = "StraightLine";
		/// <summary>
		/// This exact string is both the NameU given to the master in createMaster and the key used
		/// to look it up later. If it is changed, documents made earlier will not contain a master
		/// with the new name, so createMaster adds another one.
		/// </summary>
		const string CommonShapeName_Rectangle = "Rectangele";

		/// <summary>
		/// Connection-row indices for each basic shape. drawLine picks the same values as literals:
		/// 2 for Circle, 9 for Angle8 and 1 for any other form when it pins a line end to a point
		/// shape.
		/// </summary>
		const string ShapeConnectCenter_Circle = "2";
		const string ShapeConnectCenter_Triangle = "1";
		const string ShapeConnectCenter_Square = "1";
		const string ShapeConnectCenter_Pentagon = "1";
		const string ShapeConnectCenter_Hexagon = "1";
		const string ShapeConnectCenter_Heptagon = "1";
		const string ShapeConnectCenter_Octagon = "9";
		const string ShapeConnectCenter_Star = "1";
		const string ShapeConnectCenter_Cross = "1";

		/// <summary>
		/// Multicast delegate. setCallbackVisioClosed adds handlers to it and
		/// resetCallbackVisioClosed removes them.
		/// </summary>
		public callbackVisioDrawClosed VisioClosedFunc;

		/// <summary>
		/// Application used by every method. When it is null, each public method returns its
		/// failure value (false, null or 0) before it touches any document.
		/// </summary>
		private Visio.Application myApp = null;

		public void setCallbackVisioClosed(callbackVisioDrawClosed func)
		{
			// Delegate combination: registering the same handler twice adds it twice, and each -=
			// removes one occurrence.
			VisioClosedFunc += func;
		}
		public void resetCallbackVisioClosed(callbackVisioDrawClosed func)
		{
			VisioClosedFunc -= func;
		}

		/// <summary>
		/// Returns true when Quit completes without an exception. Returns false when there is no
		/// application or Quit throws.
		/// </summary>
		public bool shutdownApplication()
		{
			if (myApp != null)
			{
				try
				{
					myApp.Quit();
					return true;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the application's active document as an object handle. Returns null when there
		/// is no application, no active document, or the COM access throws.
		/// </summary>
		public object getThisDocumentHandle()
		{
			if (myApp != null)
			{
				try
				{
					if (myApp.ActiveDocument != null)
					{
						return myApp.ActiveDocument;
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return null;
		}

		/// <summary>
		/// An empty templateFilePath creates a blank document through AddEx. Any other value,
		/// including null (which does not equal ""), is passed to Documents.Add as a template. The
		/// result is null when myApp is null, when creation throws, or when createMaster fails.
		/// </summary>
		public object createDocument(string templateFilePath)
		{
			Visio.Document visDoc = null;

			if (myApp == null)
			{
				//	初期化に失敗。
				return null;
			}

			try
			{
				if (templateFilePath != "")
				{
					visDoc = myApp.Documents.Add(templateFilePath);
				}
				else
				{
					// Blank document with an empty template name and the default measurement
					// system. The flag and language arguments are passed exactly as written.
					visDoc = myApp.Documents.AddEx("", Visio.VisMeasurementSystem.visMSDefault, 64 + 64, 0);
				}
				if (visDoc != null)
				{
					// When the masters cannot be prepared, the new document is closed again and
					// null is returned.
					if (createMaster(visDoc) == false)
					{
						// closeDocument discards unsaved changes without prompting, so the partly
						// prepared document is dropped without a save dialog.
						closeDocument(visDoc);
						visDoc = null;
					}
				}
			}
			catch (Exception e)
			{
				// An exception from Add or AddEx leaves visDoc null, so null is returned.
				// createMaster and closeDocument catch their own exceptions.
				System.Diagnostics.Trace.Write(e);
			}

			return visDoc;
		}

		/// <summary>
		/// Makes sure the document holds every master the drawing methods look up. Only masters
		/// whose universal names are missing are added, so running it on a template that already
		/// has some of them adds no duplicates. It returns false if the document's master names
		/// cannot be read or any COM call throws. Masters added before the failure stay in the
		/// document.
		/// </summary>
		private bool createMaster(Visio.Document visDoc)
		{
			if (myApp == null)
			{
				return false;
			}
			if (visDoc == null)
			{
				return false;
			}

			Visio.Document visStencil = null;
			try
			{
				Visio.Masters visShapeMasters = null;
				// The stencil is opened hidden and read-only so its masters can be copied. It is
				// closed before the two custom masters are added, or in finally if a failure came
				// first.
				visStencil = myApp.Documents.OpenEx(BasicMasterName, (short)((short)Visio.VisOpenSaveArgs.visOpenHidden + (short)Visio.VisOpenSaveArgs.visOpenRO));
				// Masters are read from the document registered under the stencil's file name.
				visShapeMasters = myApp.Documents[BasicMasterName].Masters;

				// The names are copied into a List so that Contains can test each required master.
				List<string> existingMasterNames = new List<string>();
				Array visDocShapeNames = null;
				visDoc.Masters.GetNamesU(out visDocShapeNames);
				// A null name array counts as failure. The finally block still closes the hidden
				// stencil.
				if (visDocShapeNames == null)
				{
					return false;
				}
				foreach (string name in visDocShapeNames)
				{
					existingMasterNames.Add(name);
				}
				if (existingMasterNames.Contains(BasicShapeName_Circle) == false)
				{
					// Masters.Drop copies the stencil master into the document's master
					// collection. get_ItemU throws if the stencil lacks that name, which ends the
					// method with false.
					visDoc.Masters.Drop(visShapeMasters.get_ItemU(BasicShapeName_Circle), 0, 0);
				}
				if (existingMasterNames.Contains(BasicShapeName_Triangle) == false)
				{
					visDoc.Masters.Drop(visShapeMasters.get_ItemU(BasicShapeName_Triangle), 0, 0);
				}
				if (existingMasterNames.Contains(BasicShapeName_Square) == false)
				{
					visDoc.Masters.Drop(visShapeMasters.get_ItemU(BasicShapeName_Square), 0, 0);
				}
				if (existingMasterNames.Contains(BasicShapeName_Pentagon) == false)
				{
					visDoc.Masters.Drop(visShapeMasters.get_ItemU(BasicShapeName_Pentagon), 0, 0);
				}
				if (existingMasterNames.Contains(BasicShapeName_Hexagon) == false)
				{
					visDoc.Masters.Drop(visShapeMasters.get_ItemU(BasicShapeName_Hexagon), 0, 0);
				}
				if (existingMasterNames.Contains(BasicShapeName_Heptagon) == false)
				{
					visDoc.Masters.Drop(visShapeMasters.get_ItemU(BasicShapeName_Heptagon), 0, 0);
				}
				if (existingMasterNames.Contains(BasicShapeName_Octagon) == false)
				{
					visDoc.Masters.Drop(visShapeMasters.get_ItemU(BasicShapeName_Octagon), 0, 0);
				}
				if (existingMasterNames.Contains(BasicShapeName_Star) == false)
				{
					visDoc.Masters.Drop(visShapeMasters.get_ItemU(BasicShapeName_Star), 0, 0);
				}
				if (existingMasterNames.Contains(BasicShapeName_Cross) == false)
				{
					visDoc.Masters.Drop(visShapeMasters.get_ItemU(BasicShapeName_Cross), 0, 0);
				}
				// The stencil is closed by name before the two masters are built here. Clearing
				// visStencil afterwards keeps finally from closing it a second time.
				myApp.Documents[BasicMasterName].Close();
				visStencil = null;

				if (existingMasterNames.Contains(CommonShapeName_Line) == false)
				{
					// Masters.Add creates an empty master. Drawing a zero-length line into it
					// gives the master a single line shape.
					Visio.Master visMasterLine = visDoc.Masters.Add();
					visMasterLine.NameU = CommonShapeName_Line;
					visMasterLine.DrawLine(0d, 0d, 0d, 0d);
				}
				if (existingMasterNames.Contains(CommonShapeName_Rectangle) == false)
				{
					// The rectangle is drawn with zero size. drawBar sets its size and pin after
					// dropping it, and drawTitleMany sizes it from its text through formulas.
					Visio.Master visMasterRect = visDoc.Masters.Add();
					visMasterRect.NameU = CommonShapeName_Rectangle;
					visMasterRect.DrawRectangle(0, 0, 0, 0);
				}
			}
			catch (Exception e)
			{
				// Masters copied before the exception stay in visDoc. createDocument then closes
				// the whole document anyway.
				System.Diagnostics.Trace.Write(e);
				return false;
			}
			finally
			{
				if (visStencil != null)
				{
					visStencil.Close();
				}
			}

			return true;
		}

		/// <summary>
		/// Removes a file through File.Delete. Visio itself is not used, but a null myApp still
		/// counts as failure. A file that does not exist returns true, because File.Delete does not
		/// throw for that case. An invalid path, a locked file or missing permission is traced and
		/// returns false.
		/// </summary>
		public bool deleteDocument(string filePath)
		{
			if (myApp == null)
			{
				//	初期化に失敗。
				return false;
			}
			try
			{
				//	ファイルの削除
				File.Delete(filePath);
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.Write(e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// handleDoc must be a Visio.Document or null. The cast runs outside the try block, so any
		/// other type throws to the caller. A null handle fails inside the try block and returns
		/// false. A null fullPath is not equal to "" and goes on to SaveAs.
		/// </summary>
		public bool saveDocument(object handleDoc, string fullPath)
		{
			Visio.Document visDoc = (Visio.Document)handleDoc;
			if (myApp == null)
			{
				//	初期化に失敗。
				return false;
			}
			if (fullPath == "")
			{
				return false;
			}
			try
			{
				visDoc.SaveAs(fullPath);
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.Write(e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Closes the document without saving. Returns true only when Close completes, and false
		/// for a null handle, a missing application or any COM error.
		/// </summary>
		public bool closeDocument(object handleDoc)
		{
			bool result = false;

			Visio.Document visDoc = (Visio.Document)handleDoc;
			if (myApp == null)
			{
				//	初期化に失敗。
				return false;
			}
			if (visDoc != null)
			{
				// Nullable so that finally can tell whether the old response was ever read before
				// it restores it.
				short? visAlertResponseOld = null;
				try
				{
					// Setting AlertResponse to 7 answers prompts automatically while the document
					// closes. Together with Saved = true, this discards unsaved changes without
					// asking. The previous response is put back in finally, but only if it was
					// read, and through myApp, since a closed document has no application.
					visAlertResponseOld = visDoc.Application.AlertResponse;
					visDoc.Application.AlertResponse = 7;

					visDoc.Saved = true;
					visDoc.Close();

					result = true;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
				finally
				{
					if (visAlertResponseOld.HasValue)
					{
						myApp.AlertResponse = visAlertResponseOld.Value;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// The name is compared exactly (case-sensitive) against the local page names and then the
		/// universal page names. The first match wins. A document with no pages or no matching name
		/// gives null.
		/// </summary>
		public object getPage(object handleDoc, string pageName)
		{
			Visio.Document visDoc = (Visio.Document)handleDoc;
			Array pageNames = null;
			Array pageNamesU = null;

			if (myApp == null)
			{
				//	初期化に失敗。
				return null;
			}
			if (visDoc != null)
			{
				try
				{
					// Local names are checked first, then universal names, and the page is taken
					// by the kind of name that matched.
					visDoc.Pages.GetNames(out pageNames);
					visDoc.Pages.GetNamesU(out pageNamesU);
					foreach (string name in pageNames)
					{
						if (name == pageName)
						{
							// Pages[...] indexes by local name and get_ItemU by universal name.
							// That is why each loop fetches with its own accessor. For example, a
							// page whose local name differs from its universal name "Page-1" is
							// found through "Page-1" only in the second loop.
							return visDoc.Pages[pageName];
						}
					}
					foreach (string nameU in pageNamesU)
					{
						if (nameU == pageName)
						{
							return visDoc.Pages.get_ItemU(pageName);
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return null;
		}

		/// <summary>
		/// Returns every page in the order Pages enumerates them. An empty document gives an empty
		/// list. A missing application, a null document or an enumeration error gives null rather
		/// than an empty list.
		/// </summary>
		public List<object> getPageAll(object handleDoc)
		{
			List<object> retList = new List<object>();
			Visio.Document visDoc = (Visio.Document)handleDoc;

			if (myApp == null)
			{
				return null;
			}
			if (visDoc != null)
			{
				try
				{
					foreach (Visio.Page visPage in visDoc.Pages)
					{
						retList.Add(visPage);
					}
					return retList;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return null;
		}

		/// <summary>
		/// Returns false for a null page or a failed delete. Deleting from an already empty page is
		/// still attempted through the selection.
		/// </summary>
		public bool clearPage(object handlePage)
		{
			Visio.Page visPage = (Visio.Page)handlePage;
			if (myApp == null)
			{
				//	初期化に失敗。
				return false;
			}
			if (visPage != null)
			{
				try
				{
					// Every shape on visPage is selected and deleted.
					visPage.CreateSelection(Visio.VisSelectionTypes.visSelTypeAll).Delete();
					return true;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return false;
		}

		/// <summary>
		/// Removes the page from its document. Only the page handle decides what is deleted, and a
		/// null page returns false.
		/// </summary>
		public bool deletePage(object handleDoc, object handlePage)
		{
			Visio.Document visDoc = (Visio.Document)handleDoc;
			Visio.Page visPage = (Visio.Page)handlePage;
			if (myApp == null)
			{
				//	初期化に失敗。
				return false;
			}
			if (visPage != null)
			{
				try
				{
					visPage.Delete(0);
					return true;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return false;
		}

		/// <summary>
		/// Sets the page's scale and size in one unit. PageScale gets "1 unit" and DrawingScale
		/// gets "scaling unit", so one page unit stands for scaling drawing units. For example,
		/// scaling 100 with UnitStr "mm" writes "1 mm" and "100 mm", so 1 mm on paper is 100 mm in
		/// the drawing. Width 297 and height 210 are then written as "297 mm" and "210 mm".
		/// </summary>
		public bool settingPage(object handlePage, double width, double height, double scaling, string UnitStr)
		{
			Visio.Page visPage = (Visio.Page)handlePage;
			if (myApp == null)
			{
				//	初期化に失敗。
				return false;
			}
			if (visPage != null)
			{
				try
				{
					// Only the literal 1 and the unit go into this formula, so no culture is
					// needed. The others use InvariantCulture so a value such as 2.5 is written
					// "2.5" and not "2,5" under a comma-decimal locale.
					visPage.PageSheet.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
								(short)Visio.VisRowIndices.visRowPage,
								(short)Visio.VisCellIndices.visPageScale].FormulaU = string.Format("1 {0}", UnitStr);

					visPage.PageSheet.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
								(short)Visio.VisRowIndices.visRowPage,
								(short)Visio.VisCellIndices.visPageDrawingScale].FormulaU = string.Format(CultureInfo.InvariantCulture, "{0} {1}", scaling, UnitStr);

					visPage.PageSheet.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
								(short)Visio.VisRowIndices.visRowPage,
								(short)Visio.VisCellIndices.visPageWidth].FormulaU = string.Format(CultureInfo.InvariantCulture, "{0} {1}", width, UnitStr);
					visPage.PageSheet.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
								(short)Visio.VisRowIndices.visRowPage,
								(short)Visio.VisCellIndices.visPageHeight].FormulaU = string.Format(CultureInfo.InvariantCulture, "{0} {1}", height, UnitStr);
					return true;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return false;
		}

		/// <summary>
		/// Adds a layer named layerName to the page and returns it. The result is null when there
		/// is no application or Layers.Add throws, which includes a null page.
		/// </summary>
		public object createLayer(object objPage, string layerName)
		{
			Visio.Layer visLayer = null;
			Visio.Page visPage = (Visio.Page)objPage;

			if (myApp != null)
			{
				try
				{
					visLayer = visPage.Layers.Add(layerName);
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return visLayer;
		}

		/// <summary>
		/// withShapes true passes 1, which deletes the shapes assigned to the layer as well. False
		/// passes 0, which removes only the layer and leaves its shapes on the page.
		/// </summary>
		public bool deleteLayer(object objLayer, bool withShapes)
		{
			Visio.Layer visLayer = (Visio.Layer)objLayer;

			if (myApp != null)
			{
				try
				{
					visLayer.Delete((short)(withShapes ? 1 : 0));
					return true;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return false;
		}

		/// <summary>
		/// Draws a text-only box for the attribute's StringAttribute. An invalid string attribute
		/// returns true with objHandle null. drawPoint, drawLine and drawCircle call this for every
		/// shape, so a shape without a label is not an error. A missing string attribute, a
		/// non-page handle or a COM error returns false.
		/// </summary>
		public bool drawTitle(DrawAttribute attr, out object objHandle)
		{
			objHandle = null;
			Visio.Page visPage = null;

			if (myApp == null)
			{
				return false;
			}
			if (attr != null && attr.pageHandle is Visio.Page)
			{
				visPage = (Visio.Page)attr.pageHandle;
				StringAttribute strAttr = attr.getStringAttr();
				if (visPage != null && strAttr != null)
				{
					if (strAttr.Valid() == false)
					{
						return true;
					}
					try
					{
						Visio.Shape visShape = null;
						// A zero-size rectangle at the origin. Its size comes from the text
						// formulas below and its position from setShapePin at the end.
						visShape = visPage.DrawRectangle(0, 0, 0, 0);
						if (visShape != null)
						{
							visShape.Text = strAttr.str;
							visShape.LineStyle = "Text Only";
							visShape.FillStyle = "Text Only";
							// Font size is written as "size unit", for example fontSize 12 with
							// UnitStr "pt" gives "12 pt".
							visShape.CellsU["Char.size"].FormulaU = string.Format(CultureInfo.InvariantCulture, "{0} {1}",
							strAttr.fontSize, strAttr.UnitStr);
							// TEXTWIDTH and TEXTHEIGHT make the box follow its text, with the
							// height measured at that width. GUARD keeps later resizing from
							// replacing these formulas.
							visShape.CellsU["Width"].FormulaU = "=GUARD(TEXTWIDTH(TheText))";
							visShape.CellsU["Height"].FormulaU = "=GUARD(TEXTHEIGHT(TheText,Width))";
							// THEMEGUARD keeps a document theme from replacing the colour written
							// here.
							visShape.CellsU["Char.color"].FormulaU = string.Format("THEMEGUARD({0})",
							RGB.ToString(strAttr.Color));
							// The Angle cell is written only for a non-zero angle. Otherwise the
							// rectangle keeps its default rotation.
							if (strAttr.angle != 0)
							{
								visShape.CellsU["Angle"].FormulaU = string.Format(CultureInfo.InvariantCulture, "{0} deg", strAttr.angle);
							}

							// LocPin chooses which point of the text box sits at Position, and it
							// defaults to the centre. For example, UpperLeft sets LocPinX Width*0
							// and LocPinY Height*1, so Position marks the top-left corner, because
							// page y grows upward. Enum values not listed fall to default and keep
							// the centre.
							string locPinX = "Width*0.5";
							string locPinY = "Height*0.5";
							switch (strAttr.drawingBase)
							{
								case StringAttribute.BasingPoint.UpperLeft:
									locPinX = "Width*0";
									locPinY = "Height*1";
									break;
								case StringAttribute.BasingPoint.UpperCenter:
									locPinX = "Width*0.5";
									locPinY = "Height*1";
									break;
								case StringAttribute.BasingPoint.UpperRight:
									locPinX = "Width*1";
									locPinY = "Height*1";
									break;
								case StringAttribute.BasingPoint.MiddleLeft:
									locPinX = "Width*0";
									locPinY = "Height*0.5";
									break;
								case StringAttribute.BasingPoint.Center:
									locPinX = "Width*0.5";
									locPinY = "Height*0.5";
									break;
								case StringAttribute.BasingPoint.MiddleRight:
									locPinX = "Width*1";
									locPinY = "Height*0.5";
									break;
								case StringAttribute.BasingPoint.LowerLeft:
									locPinX = "Width*0";
									locPinY = "Height*0";
									break;
								case StringAttribute.BasingPoint.LowerCenter:
									locPinX = "Width*0.5";
									locPinY = "Height*0";
									break;
								case StringAttribute.BasingPoint.LowerRight:
									locPinX = "Width*1";
									locPinY = "Height*0";
									break;
								default:
									break;
							}
							// LocPin and Pin are written together in one SetFormulas call, with
							// Position's X and Y in the label's UnitStr.
							setShapePin(visShape, strAttr.Position, strAttr.UnitStr, locPinX, locPinY);
							objHandle = visShape;

							return true;
						}
					}
					catch (Exception e)
					{
						System.Diagnostics.Trace.Write(e);
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Batch form of drawTitle for many labels on one page. Every attribute that carries a
		/// string must point to visPage, and a different page returns false before anything is
		/// dropped. Valid labels are dropped in one DropManyU call with the rectangle master. Their
		/// formulas are then set in one page-level SetFormulas call, followed by one
		/// setShapePinMany call. With no valid labels the method returns true without drawing.
		/// </summary>
		public bool drawTitleMany(Visio.Page visPage, List<DrawAttribute> attrList)
		{
			List<Visio.Master> idList = new List<Visio.Master>();
			List<DrawAttribute> retAttrList = new List<DrawAttribute>();
			List<StringAttribute> attrStrList = new List<StringAttribute>();

			if (myApp == null)
			{
				return false;
			}

			if (visPage == null)
			{
				return false;
			}
			if (attrList == null)
			{
				return false;
			}

			foreach (DrawAttribute attr in attrList)
			{
				if (attr != null && attr.pageHandle is Visio.Page)
				{
					StringAttribute strAttr = attr.getStringAttr();
					if (strAttr != null)
					{
						Visio.Page checkPage = attr.pageHandle as Visio.Page;
						if (visPage != checkPage)
						{
							return false;
						}

						if (strAttr.Valid())
						{
							// The rectangle master is looked up once. Each further label reuses
							// it, because DropManyU needs one master entry for each position. A
							// failed lookup returns false.
							if (idList.Count == 0)
							{
								try
								{
									idList.Add(visPage.Document.Masters.get_ItemU(CommonShapeName_Rectangle));
								}
								catch (Exception e)
								{
									System.Diagnostics.Trace.Write(e);
									return false;
								}
							}
							else
							{
								idList.Add(idList[0]);
							}
							// idList, retAttrList and attrStrList grow together, so index i in
							// each refers to the same label.
							retAttrList.Add(attr);
							attrStrList.Add(strAttr);
						}
					}
				}
			}

			if (retAttrList.Count > 0)
			{
				// Drop positions as interleaved x,y pairs in inches. Two labels at (1, 2) and (3,
				// 4) inches give [1, 2, 3, 4]. These drop points are replaced later by the pins
				// set in setShapePinMany.
				List<double> dropPosList = new List<double>(retAttrList.Count * 2);
				List<DimValue> posXYList = new List<DimValue>(retAttrList.Count);
				List<string> locPinXList = new List<string>(retAttrList.Count);
				List<string> locPinYList = new List<string>(retAttrList.Count);

				foreach (StringAttribute strAttr in attrStrList)
				{
					if (strAttr != null)
					{
						posXYList.Add(strAttr.Position);
						// The drop uses InchX and InchY, while the final pin uses Position's X and
						// Y with its own UnitStr.
						dropPosList.Add(strAttr.Position.InchX);
						dropPosList.Add(strAttr.Position.InchY);

						string locPinX = "Width*0.5";
						string locPinY = "Height*0.5";
						switch (strAttr.drawingBase)
						{
							case StringAttribute.BasingPoint.UpperLeft:
								locPinX = "Width*0";
								locPinY = "Height*1";
								break;
							case StringAttribute.BasingPoint.UpperCenter:
								locPinX = "Width*0.5";
								locPinY = "Height*1";
								break;
							case StringAttribute.BasingPoint.UpperRight:
								locPinX = "Width*1";
								locPinY = "Height*1";
								break;
							case StringAttribute.BasingPoint.MiddleLeft:
								locPinX = "Width*0";
								locPinY = "Height*0.5";
								break;
							case StringAttribute.BasingPoint.Center:
								locPinX = "Width*0.5";
								locPinY = "Height*0.5";
								break;
							case StringAttribute.BasingPoint.MiddleRight:
								locPinX = "Width*1";
								locPinY = "Height*0.5";
								break;
							case StringAttribute.BasingPoint.LowerLeft:
								locPinX = "Width*0";
								locPinY = "Height*0";
								break;
							case StringAttribute.BasingPoint.LowerCenter:
								locPinX = "Width*0.5";
								locPinY = "Height*0";
								break;
							case StringAttribute.BasingPoint.LowerRight:
								locPinX = "Width*1";
								locPinY = "Height*0";
								break;
							default:
								break;
						}
						locPinXList.Add(locPinX);
						locPinYList.Add(locPinY);
					}
				}

				try
				{
					// DropManyU takes an object array of masters, one for each drop position.
					Array dropIds = new object[idList.Count];
					for (int i = 0; i < idList.Count; i++)
					{
						dropIds.SetValue(idList[i], i);
					}
					Array dropPos = dropPosList.ToArray();

					Array retIds = null;

					// DropManyU returns how many shapes it dropped and puts their IDs in retIds. A
					// result of 0, or an ID count different from the number of masters, sets no
					// formulas and reaches the final return true.
					if (visPage.DropManyU(dropIds, dropPos, out retIds) != 0)
					{
						System.Collections.Generic.List<short> FormulaIDList = new List<short>();
						System.Collections.Generic.List<object> FormulaStrList = new List<object>();

						// IDs must match attrStrList one to one, because index i picks the text
						// and formulas for each dropped shape.
						if (retIds.Length == idList.Count)
						{
							for (int i = 0; i < retIds.Length; i++)
							{
								// Each shape is fetched by its ID to set its text. A missing ID
								// returns false, and shapes already dropped stay on the page.
								Visio.Shape shape = visPage.Shapes.get_ItemFromID((short)retIds.GetValue(i));
								if (shape == null)
								{
									return false;
								}

								shape.Text = attrStrList[i].str;

								// A page-level entry uses four shorts: shape ID, section, row,
								// cell. FormulaStrList gets one formula for every four shorts. For
								// example, shape 7's line pattern adds 7, visSectionObject,
								// visRowLine, visLinePattern and the string "0".
								FormulaIDList.Add((short)retIds.GetValue(i));
								FormulaIDList.Add((short)Visio.VisSectionIndices.visSectionObject);
								FormulaIDList.Add((short)Visio.VisRowIndices.visRowLine);
								FormulaIDList.Add((short)Visio.VisCellIndices.visLinePattern);
								// Line and fill patterns of 0 remove the outline and fill, so only
								// the text shows, as the "Text Only" styles do in drawTitle.
								FormulaStrList.Add("0");

								FormulaIDList.Add((short)retIds.GetValue(i));
								FormulaIDList.Add((short)Visio.VisSectionIndices.visSectionObject);
								FormulaIDList.Add((short)Visio.VisRowIndices.visRowFill);
								FormulaIDList.Add((short)Visio.VisCellIndices.visFillPattern);
								FormulaStrList.Add("0");

								FormulaIDList.Add((short)retIds.GetValue(i));
								FormulaIDList.Add((short)Visio.VisSectionIndices.visSectionCharacter);
								// Row 0 of the character section is the first character-format
								// row. It formats the whole text set above.
								FormulaIDList.Add((short)0);
								FormulaIDList.Add((short)Visio.VisCellIndices.visCharacterSize);
								// Example: fontSize 10.5 with UnitStr "pt" gives "=10.5 pt".
								FormulaStrList.Add(string.Format(CultureInfo.InvariantCulture, "={0} {1}",
								attrStrList[i].fontSize, attrStrList[i].UnitStr));

								FormulaIDList.Add((short)retIds.GetValue(i));
								FormulaIDList.Add((short)Visio.VisSectionIndices.visSectionObject);
								FormulaIDList.Add((short)Visio.VisRowIndices.visRowXFormOut);
								FormulaIDList.Add((short)Visio.VisCellIndices.visXFormWidth);
								FormulaStrList.Add("=GUARD(TEXTWIDTH(TheText))");

								FormulaIDList.Add((short)retIds.GetValue(i));
								FormulaIDList.Add((short)Visio.VisSectionIndices.visSectionObject);
								FormulaIDList.Add((short)Visio.VisRowIndices.visRowXFormOut);
								FormulaIDList.Add((short)Visio.VisCellIndices.visXFormHeight);
								FormulaStrList.Add("=GUARD(TEXTHEIGHT(TheText,Width))");

								FormulaIDList.Add((short)retIds.GetValue(i));
								FormulaIDList.Add((short)Visio.VisSectionIndices.visSectionCharacter);
								FormulaIDList.Add((short)0);
								FormulaIDList.Add((short)Visio.VisCellIndices.visCharacterColor);
								FormulaStrList.Add(string.Format("THEMEGUARD({0})",
								RGB.ToString(attrStrList[i].Color)));

								// The angle is added only when it is non-zero, so a shape gets six
								// or seven formulas. IDs and strings stay aligned because each
								// formula adds both.
								if (attrStrList[i].angle != 0.0)
								{
									FormulaIDList.Add((short)retIds.GetValue(i));
									FormulaIDList.Add((short)Visio.VisSectionIndices.visSectionObject);
									FormulaIDList.Add((short)Visio.VisRowIndices.visRowXFormOut);
									FormulaIDList.Add((short)Visio.VisCellIndices.visXFormAngle);
									FormulaStrList.Add(string.Format(CultureInfo.InvariantCulture, "{0} deg", attrStrList[i].angle));
								}
							}
							Array formulaIds = FormulaIDList.ToArray();
							Array formulaStr = FormulaStrList.ToArray();
							// The flag value is passed as given. When SetFormulas reports 0, the
							// pins are not set and the method still returns true.
							if (visPage.SetFormulas(formulaIds, formulaStr, 15) != 0)
							{
								// Pins come last, with one entry per shape taken from posXYList
								// and the two LocPin lists, which are in the same order as retIds.
								if (setShapePinMany(visPage, retIds, posXYList, locPinXList, locPinYList) == false)
								{
									return false;
								}
							}
							return true;
						}
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Draws a marker from the basic master that matches FormType, centred on CenterPosition
		/// and sized Size by Size, then filled with the attribute colour. Any label is added
		/// through drawTitle. A non-null objHandle is reused: that shape is moved, resized and
		/// recoloured instead of a new one being dropped, so it keeps its original master even if
		/// FormType has changed.
		/// </summary>
		public bool drawPoint(DrawAttribute attr, ref object objHandle)
		{
			object dummyObj = null;
			Visio.Page visPage = null;

			if (myApp == null)
			{
				return false;
			}
			if (attr != null && attr.pageHandle is Visio.Page)
			{
				visPage = (Visio.Page)attr.pageHandle;
				if (visPage != null)
				{
					// pointAttr is used in the switch before its null check. A null value throws
					// inside the try block and ends with false.
					PointAttribute pointAttr = attr.getPointAttr();
					try
					{
						Visio.Master master = null;

						// get_ItemU throws if the document lacks the master, which happens when
						// createMaster did not prepare this document.
						switch (pointAttr.FormType)
						{
							case PointAttribute.FormTypes.Circle:
								master = visPage.Document.Masters.get_ItemU(BasicShapeName_Circle);
								break;
							case PointAttribute.FormTypes.Triangle:
								master = visPage.Document.Masters.get_ItemU(BasicShapeName_Triangle);
								break;
							case PointAttribute.FormTypes.Square:
								master = visPage.Document.Masters.get_ItemU(BasicShapeName_Square);
								break;
							case PointAttribute.FormTypes.Angle5:
								master = visPage.Document.Masters.get_ItemU(BasicShapeName_Pentagon);
								break;
							case PointAttribute.FormTypes.Angle6:
								master = visPage.Document.Masters.get_ItemU(BasicShapeName_Hexagon);
								break;
							case PointAttribute.FormTypes.Angle7:
								master = visPage.Document.Masters.get_ItemU(BasicShapeName_Heptagon);
								break;
							case PointAttribute.FormTypes.Angle8:
								master = visPage.Document.Masters.get_ItemU(BasicShapeName_Octagon);
								break;
							case PointAttribute.FormTypes.Star:
								master = visPage.Document.Masters.get_ItemU(BasicShapeName_Star);
								break;
							case PointAttribute.FormTypes.Cross:
								master = visPage.Document.Masters.get_ItemU(BasicShapeName_Cross);
								break;
							default:
								master = visPage.Document.Masters.get_ItemU(BasicShapeName_Circle);
								break;
						}
						if (pointAttr != null && master != null)
						{
							Visio.Shape visShape = null;
							if (objHandle == null)
							{
								// A new marker is dropped at the origin. setShapePin then moves
								// it, and the empty LocPin arguments keep the master's own local
								// pin.
								visShape = visPage.Drop(master, 0d, 0d);
							}
							else
							{
								visShape = objHandle as Visio.Shape;
							}
							// The checks short-circuit. If pinning fails, no resize is attempted
							// and the method fails.
							if (visShape != null
								&& setShapePin(visShape, pointAttr.CenterPosition, pointAttr.UnitStr, "", "")
								&& setShapeSize(visShape, pointAttr.Size.Value, pointAttr.Size.Value, pointAttr.UnitStr))
							{
								// For a Cross, the control handles are tied to a third of the
								// width and height, so the shape keeps these proportions at the
								// Size just set. For example, a 6 mm cross gets its handles at
								// "Width/3+0.0 mm", which is 2 mm.
								if (pointAttr.FormType == PointAttribute.FormTypes.Cross)
								{
									visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionControls,
												1,
												(short)Visio.VisCellIndices.visCtlX].FormulaU
											= string.Format("Width/3+0.0 {0}", pointAttr.UnitStr);

									visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionControls,
												0,
												(short)Visio.VisCellIndices.visCtlY].FormulaU
											= string.Format("Height/3+0.0 {0}", pointAttr.UnitStr);
								}

								setForegroundColor(visShape, pointAttr.Color);

								// The label is a separate shape. It is not returned through
								// objHandle.
								drawTitle(attr, out dummyObj);

								objHandle = visShape;

								return true;
							}
						}
					}
					catch (Exception e)
					{
						System.Diagnostics.Trace.Write(e);
					}
				}
			}
			// Failures after the application check clear objHandle, even when a shape handle was
			// passed in for reuse. That shape stays on the page.
			objHandle = null;
			return false;
		}

		/// <summary>
		/// A null objHandle draws a new line from StartPosition to EndPosition in inches. A shape
		/// handle is moved instead. Line pattern, colour and weight come from setLineColor, and
		/// drawTitle adds the label. If connect attributes are present, one or both ends are then
		/// pinned to connection points of the point shapes they name.
		/// </summary>
		public bool drawLine(DrawAttribute attr, ref object objHandle)
		{
			object dummyObj = null;
			Visio.Page visPage = null;

			if (myApp == null)
			{
				return false;
			}
			if (attr != null && attr.pageHandle is Visio.Page)
			{
				visPage = (Visio.Page)attr.pageHandle;
				if (visPage != null)
				{
					LineAttribute lineAttr = attr.getLineAttr();
					try
					{
						if (lineAttr != null)
						{
							Visio.Shape visShape = null;
							if (objHandle == null)
							{
								visShape = visPage.DrawLine(lineAttr.StartPosition.InchX, lineAttr.StartPosition.InchY,
															lineAttr.EndPosition.InchX, lineAttr.EndPosition.InchY);
							}
							else
							{
								// An existing line is moved to the new start and end.
								visShape = objHandle as Visio.Shape;
								setShapeBeginEndPos(visShape, lineAttr.StartPosition, lineAttr.EndPosition, lineAttr.UnitStr);
							}
							// A failed setLineColor makes the whole draw fail.
							if (visShape != null && setLineColor(visShape, lineAttr))
							{
								drawTitle(attr, out dummyObj);

								objHandle = visShape;

								// Connection indices follow the target's form. For example, a line
								// from a Circle to a Square gets startIndex 2 and endIndex 1, and
								// an Angle8 target gets 9.
								if (attr.ConnectStartAttribute != null || attr.ConnectEndAttribute != null)
								{
									int startIndex = 1;
									int endIndex = 1;
									if (attr.ConnectStartAttribute != null && attr.ConnectStartAttribute.formType == PointAttribute.FormTypes.Circle)
									{
										startIndex = 2;
									}
									else if (attr.ConnectStartAttribute != null && attr.ConnectStartAttribute.formType == PointAttribute.FormTypes.Angle8)
									{
										startIndex = 9;
									}
									if (attr.ConnectEndAttribute != null && attr.ConnectEndAttribute.formType == PointAttribute.FormTypes.Circle)
									{
										endIndex = 2;
									}
									else if (attr.ConnectEndAttribute != null && attr.ConnectEndAttribute.formType == PointAttribute.FormTypes.Angle8)
									{
										endIndex = 9;
									}
									// connectHandle must be a Visio.Shape or null. setConnectLine
									// replaces the begin and end cells just written with formulas
									// tied to those shapes, so the line follows them.
									if (setConnectLine(visShape,
										attr.ConnectStartAttribute != null ? (Visio.Shape)attr.ConnectStartAttribute.connectHandle : null,
										startIndex,
										attr.ConnectEndAttribute != null ? (Visio.Shape)attr.ConnectEndAttribute.connectHandle : null,
										endIndex) == false)
									{
										// objHandle already holds the line at this point, so the
										// caller gets the shape together with false.
										return false;
									}
								}
								return true;
							}
						}
					}
					catch (Exception e)
					{
						System.Diagnostics.Trace.Write(e);
					}
				}
			}
			objHandle = null;
			return false;
		}

		/// <summary>
		/// Draws an axis as an ordinary line and then sets its arrowheads. axisAttr and its
		/// LineAttr are used outside any try block, so a missing axis attribute throws to the
		/// caller.
		/// </summary>
		public bool drawAxis(DrawAttribute attr, out object objHandle)
		{
			objHandle = null;
			object lineHandle = null;
			Visio.Page visPage = null;
			AxisAttribute axisAttr = null;

			if (myApp == null)
			{
				return false;
			}
			if (attr == null)
			{
				return false;
			}
			axisAttr = attr.getAxisAttr();
			if (attr.pageHandle is Visio.Page)
			{
				visPage = (Visio.Page)attr.pageHandle;
			}
			// The axis line settings and label go into a fresh DrawAttribute. lineHandle starts
			// null, so drawLine always draws a new line and never updates an existing axis.
			DrawAttribute drawAttr = new DrawAttribute(attr.pageHandle);
			drawAttr.makeLineAttr(attr.getStringAttr(),
									axisAttr.LineAttr.FormType,
									axisAttr.LineAttr.Thickness,
									axisAttr.LineAttr.Color,
									axisAttr.LineAttr.StartPosition,
									axisAttr.LineAttr.EndPosition);

			if (drawLine(drawAttr, ref lineHandle))
			{
				if (lineHandle is Visio.Shape)
				{
					try
					{
						// Head sets only the end arrow, Heads sets both ends, and NoHeads clears
						// both. Any other style keeps the arrows the line already has. Arrow and
						// size values are written as given.
						switch (axisAttr.ArrowStyle)
						{
							case AxisArrowStyle.Head:
								((Visio.Shape)lineHandle).CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowLine,
										(short)Visio.VisCellIndices.visLineBeginArrow].FormulaU = "0";
								((Visio.Shape)lineHandle).CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowLine,
										(short)Visio.VisCellIndices.visLineEndArrow].FormulaU = "4";
								((Visio.Shape)lineHandle).CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowLine,
										(short)Visio.VisCellIndices.visLineEndArrowSize].FormulaU = "4";
								break;
							case AxisArrowStyle.Heads:
								((Visio.Shape)lineHandle).CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowLine,
										(short)Visio.VisCellIndices.visLineBeginArrow].FormulaU = "4";
								((Visio.Shape)lineHandle).CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowLine,
										(short)Visio.VisCellIndices.visLineBeginArrowSize].FormulaU = "4";
								((Visio.Shape)lineHandle).CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowLine,
										(short)Visio.VisCellIndices.visLineEndArrow].FormulaU = "4";
								((Visio.Shape)lineHandle).CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowLine,
										(short)Visio.VisCellIndices.visLineEndArrowSize].FormulaU = "4";
								break;
							case AxisArrowStyle.NoHeads:
								((Visio.Shape)lineHandle).CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowLine,
										(short)Visio.VisCellIndices.visLineBeginArrow].FormulaU = "0";
								((Visio.Shape)lineHandle).CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowLine,
										(short)Visio.VisCellIndices.visLineEndArrow].FormulaU = "0";
								break;
							default:
								break;
						}
					}
					catch (Exception e)
					{
						System.Diagnostics.Trace.Write(e);
						// The line already drawn stays on the page, while the caller gets false
						// and a null handle.
						return false;
					}
					objHandle = lineHandle;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Draws or updates a bar with the rectangle master. An invalid bar returns true and leaves
		/// objHandle untouched. A new vertical bar is anchored at its bottom centre and a new
		/// horizontal bar at its left middle. It is sized from the start-to-end distance and moved
		/// so that it spans from EndPosition to StartPosition. When a handle is passed in, only the
		/// length cell is rewritten.
		/// </summary>
		public bool drawBar(DrawAttribute attr, ref object objHandle)
		{
			bool isUpdateOld = false;

			if (myApp == null)
			{
				return false;
			}
			if (attr != null)
			{
				Visio.Page visPage = attr.pageHandle as Visio.Page;
				if (visPage != null)
				{
					BarAttribute barAttr = attr.getBarAttr();
					if (barAttr.Valid() == false)
					{
						return true;
					}
					try
					{
						// An objHandle that is not a Shape leaves visShape null. The first cell
						// access then throws inside the try block and returns false.
						Visio.Shape visShape = objHandle as Visio.Shape;
						if (objHandle == null)
						{
							Visio.Master visMaster = visPage.Document.Masters.get_ItemU(CommonShapeName_Rectangle);
							if (visMaster != null)
							{
								visShape = visPage.Drop(visMaster, barAttr.StartPosition.InchX, barAttr.StartPosition.InchY);
								objHandle = visShape;
							}
						}
						else
						{
							isUpdateOld = true;
						}

						if (barAttr.TypeBar == BarType.Vertical)
						{
							if (isUpdateOld == false)
							{
								visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowXFormOut,
										(short)Visio.VisCellIndices.visXFormLocPinX].FormulaU = "Width*0.5";
								visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowXFormOut,
										(short)Visio.VisCellIndices.visXFormLocPinY].FormulaU = "Height*0";

								// Vertical example in mm: StartPosition.Y 50 and EndPosition.Y 20
								// give a height of 30. The shape was dropped at the start point,
								// so PinY reads back 50 in mm. The next lines subtract 30, which
								// puts the bottom anchor at 20, and the bar covers 20 to 50.
								setShapeSize(visShape, barAttr.Width, barAttr.StartPosition.Y - barAttr.EndPosition.Y, barAttr.UnitStr);
								double posY = visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowXFormOut,
										(short)Visio.VisCellIndices.visXFormPinY].get_Result(barAttr.UnitStr);
								posY -= (barAttr.StartPosition.Y - barAttr.EndPosition.Y);
								visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowXFormOut,
										(short)Visio.VisCellIndices.visXFormPinY].FormulaU = string.Format(CultureInfo.InvariantCulture, "{0} {1}",
										posY, barAttr.UnitStr);
							}
							else
							{
								// The update path changes only the height. The bottom anchor stays
								// where it is, so only the top edge moves.
								visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowXFormOut,
										(short)Visio.VisCellIndices.visXFormHeight].FormulaU = string.Format(CultureInfo.InvariantCulture, "{0} {1}",
										barAttr.StartPosition.Y - barAttr.EndPosition.Y, barAttr.UnitStr);
							}
						}
						else
						{
							if (isUpdateOld == false)
							{
								visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowXFormOut,
										(short)Visio.VisCellIndices.visXFormLocPinX].FormulaU = "Width*0";
								visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowXFormOut,
										(short)Visio.VisCellIndices.visXFormLocPinY].FormulaU = "Height*0.5";

								// Horizontal example: StartPosition.X 80 and EndPosition.X 30 give
								// a width of 50. PinX moves from 80 to 30, so the left-anchored
								// bar covers 30 to 80.
								setShapeSize(visShape, barAttr.StartPosition.X - barAttr.EndPosition.X, barAttr.Width, barAttr.UnitStr);
								double posX = visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowXFormOut,
										(short)Visio.VisCellIndices.visXFormPinX].get_Result(barAttr.UnitStr);
								posX -= (barAttr.StartPosition.X - barAttr.EndPosition.X);
								visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowXFormOut,
										(short)Visio.VisCellIndices.visXFormPinX].FormulaU = string.Format(CultureInfo.InvariantCulture, "{0} {1}",
										posX, barAttr.UnitStr);
							}
							else
							{
								visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
										(short)Visio.VisRowIndices.visRowXFormOut,
										(short)Visio.VisCellIndices.visXFormWidth].FormulaU = string.Format(CultureInfo.InvariantCulture, "{0} {1}",
										barAttr.StartPosition.X - barAttr.EndPosition.X, barAttr.UnitStr);
							}
						}
						// The colour and the removed outline are written on both new and updated
						// bars.
						setForegroundColor(visShape, barAttr.Color);
						visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
								(short)Visio.VisRowIndices.visRowLine,
								(short)Visio.VisCellIndices.visLinePattern].FormulaU = "0";
					}
					catch (Exception e)
					{
						System.Diagnostics.Trace.Write(e);
						return false;
					}
				}
			}
			// Reaching this point means no exception occurred. A null attr or a handle that is not
			// a page also ends here with true.
			return true;
		}

		/// <summary>
		/// Drops the circle master at CenterPosition in inches and adds any label. The circle keeps
		/// the master's size, and only its position comes from circleAttr.
		/// </summary>
		public bool drawCircle(DrawAttribute attr, out object objHandle)
		{
			objHandle = null;
			object dummyObj = null;
			Visio.Page visPage = null;

			if (myApp == null)
			{
				return false;
			}
			if (attr != null && attr.pageHandle is Visio.Page)
			{
				visPage = (Visio.Page)attr.pageHandle;
				if (visPage != null)
				{
					CircleAttribute circleAttr = attr.getCircleAttr();
					Visio.Master master = null;
					if ((circleAttr.InitAngle + circleAttr.Angle) >= 360)
					{
						master = visPage.Document.Masters.get_ItemU(BasicShapeName_Circle);
					}
					else
					{
						master = visPage.Document.Masters.get_ItemU(BasicShapeName_Circle);
					}

					try
					{
						if (circleAttr != null && master != null)
						{
							Visio.Shape visShape = visPage.Drop(master, circleAttr.CenterPosition.InchX, circleAttr.CenterPosition.InchY);
							if (visShape != null)
							{
								drawTitle(attr, out dummyObj);
								objHandle = visShape;

								return true;
							}
						}
					}
					catch (Exception e)
					{
						System.Diagnostics.Trace.Write(e);
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Calls the draw method that matches the attribute's runtime type, with screen updating
		/// turned off around it. Attribute types not listed leave result false.
		/// </summary>
		public bool draw(DrawAttribute attr, out object objHandle)
		{
			bool result = false;

			objHandle = null;
			Visio.Page visPage = null;

			if (myApp == null)
			{
				return false;
			}
			if (attr != null && attr.pageHandle is Visio.Page)
			{
				visPage = (Visio.Page)attr.pageHandle;
				if (visPage != null)
				{
					// The previous state is saved and put back afterwards, so a caller that had
					// already turned updates off keeps them off. For example, if ShowChanges was
					// false, getScreenUpdating returns 0 and 0 is restored.
					short statusOld = getScreenUpdating();
					setScreenUpdating(0);

					if (attr.Attribute is StringAttribute)
					{
						result = drawTitle(attr, out objHandle);
					}
					else if (attr.Attribute is PointAttribute)
					{
						result = drawPoint(attr, ref objHandle);
					}
					else if (attr.Attribute is LineAttribute)
					{
						result = drawLine(attr, ref objHandle);
					}
					else if (attr.Attribute is CircleAttribute)
					{
						result = drawCircle(attr, out objHandle);
					}
					else if (attr.Attribute is AxisAttribute)
					{
						result = drawAxis(attr, out objHandle);
					}
					setScreenUpdating(statusOld);
				}
			}

			return result;
		}

		/// <summary>
		/// Deletes one shape. Both handles must have the right Visio types, or false is returned
		/// without deleting. The page handle serves only as that type check.
		/// </summary>
		public bool clearObject(object pageHandle, object objHandle)
		{
			Visio.Page visPage = null;
			Visio.Shape visShape = null;

			if (myApp == null)
			{
				return false;
			}
			visPage = pageHandle as Visio.Page;
			if (visPage != null)
			{
				visShape = objHandle as Visio.Shape;
				if (visShape != null)
				{
					try
					{
						visShape.Delete();
					}
					catch (Exception e)
					{
						System.Diagnostics.Trace.Write(e);
						return false;
					}
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Reports ShowChanges as 1 or 0, and also 0 when there is no application.
		/// </summary>
		public short getScreenUpdating()
		{
			if (myApp == null)
				return 0;
			return (short)(myApp.ShowChanges ? 1 : 0);
		}

		public void setScreenUpdating(short bUpdate)
		{
			if (myApp == null)
				return;

			// Exceptions are only traced, so the restore step in draw cannot throw from here.
			try
			{
				// Passing 1 turns ShowChanges on and stops deferring recalculation; any other
				// value turns ShowChanges off and defers recalculation.
				myApp.DeferRecalc = (short)(bUpdate == 1 ? 0 : 1);
				myApp.ShowChanges = (bUpdate == 1) ? true : false;
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.Write(e);
			}
		}

		/// <summary>
		/// Places one shape. Pin gets "X unit" and "Y unit", and LocPin is written only for
		/// non-empty strings, so callers pass "" to keep the master's local pin. Each shape-level
		/// entry is three shorts (section, row, cell). For example, PinXY (30, 40) in "mm" writes
		/// "30 mm" and "40 mm".
		/// </summary>
		private bool setShapePin(Visio.Shape visShape, DimValue PinXY, string UnitStr, string LocPinX, string LocPinY)
		{
			List<short> idList = new List<short>();
			List<object> strList = new List<object>();
			if (myApp == null)
			{
				return false;
			}
			if (visShape != null)
			{
				try
				{
					if (LocPinX != "")
					{
						idList.Add((short)Visio.VisSectionIndices.visSectionObject);
						idList.Add((short)Visio.VisRowIndices.visRowXFormOut);
						idList.Add((short)Visio.VisCellIndices.visXFormLocPinX);
						strList.Add(string.Format("{0}", LocPinX));
					}
					if (LocPinY != "")
					{
						idList.Add((short)Visio.VisSectionIndices.visSectionObject);
						idList.Add((short)Visio.VisRowIndices.visRowXFormOut);
						idList.Add((short)Visio.VisCellIndices.visXFormLocPinY);
						strList.Add(string.Format("{0}", LocPinY));
					}

					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXFormOut);
					idList.Add((short)Visio.VisCellIndices.visXFormPinX);
					strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", PinXY.X, UnitStr));

					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXFormOut);
					idList.Add((short)Visio.VisCellIndices.visXFormPinY);
					strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", PinXY.Y, UnitStr));

					Array formulaIds = idList.ToArray();
					Array formulaStr = strList.ToArray();
					visShape.SetFormulas(formulaIds, formulaStr, 15);
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
					return false;
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Page-level version of setShapePin. Each cell entry starts with the shape ID, and each
		/// position carries its own UnitStr. positionList and both LocPin lists must have at least
		/// IdList.Length entries. An empty IdList writes nothing and returns true.
		/// </summary>
		private bool setShapePinMany(Visio.Page visPage, Array IdList, List<DimValue> positionList,
			List<string> LocPinXList, List<string> LocPinYList)
		{
			List<short> idList = new List<short>();
			List<object> strList = new List<object>();

			if (myApp == null)
			{
				return false;
			}
			if (visPage != null)
			{
				if (IdList == null)
				{
					return false;
				}
				if (LocPinXList == null)
				{
					return false;
				}
				if (LocPinYList == null)
				{
					return false;
				}

				for (int i = 0; i < IdList.Length; i++)
				{
					DimValue position = positionList[i];
					idList.Add((short)IdList.GetValue(i));
					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXFormOut);
					idList.Add((short)Visio.VisCellIndices.visXFormPinX);
					strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", position.X, position.UnitStr));

					idList.Add((short)IdList.GetValue(i));
					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXFormOut);
					idList.Add((short)Visio.VisCellIndices.visXFormPinY);
					strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", position.Y, position.UnitStr));

					if (LocPinXList[i]!="")
					{
						idList.Add((short)IdList.GetValue(i));
						idList.Add((short)Visio.VisSectionIndices.visSectionObject);
						idList.Add((short)Visio.VisRowIndices.visRowXFormOut);
						idList.Add((short)Visio.VisCellIndices.visXFormLocPinX);
						strList.Add(string.Format("{0}", LocPinXList[i]));
					}
					if (LocPinYList[i]!="")
					{
						idList.Add((short)IdList.GetValue(i));
						idList.Add((short)Visio.VisSectionIndices.visSectionObject);
						idList.Add((short)Visio.VisRowIndices.visRowXFormOut);
						idList.Add((short)Visio.VisCellIndices.visXFormLocPinY);
						strList.Add(string.Format("{0}", LocPinYList[i]));
					}
				}
				if (IdList.Length > 0)
				{
					try
					{
						Array formulaIds = idList.ToArray();
						Array formulaStr = strList.ToArray();
						visPage.SetFormulas(formulaIds, formulaStr, 15);
					}
					catch (Exception e)
					{
						System.Diagnostics.Trace.Write(e);
						return false;
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Moves both ends of a 1-D shape. The UnitStr argument is attached to all four values, not
		/// the positions' own units.
		/// </summary>
		private bool setShapeBeginEndPos(Visio.Shape visShape, DimValue StartPos, DimValue EndPos, string UnitStr)
		{
			List<short> idList = new List<short>();
			List<object> strList = new List<object>();
			if (myApp == null)
			{
				return false;
			}
			if (visShape != null)
			{
				try
				{
					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
					idList.Add((short)Visio.VisCellIndices.vis1DBeginX);
					strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", StartPos.X, UnitStr));

					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
					idList.Add((short)Visio.VisCellIndices.vis1DBeginY);
					strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", StartPos.Y, UnitStr));

					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
					idList.Add((short)Visio.VisCellIndices.vis1DEndX);
					strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", EndPos.X, UnitStr));

					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
					idList.Add((short)Visio.VisCellIndices.vis1DEndY);
					strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", EndPos.Y, UnitStr));

					Array formulaIds = idList.ToArray();
					Array formulaStr = strList.ToArray();
					visShape.SetFormulas(formulaIds, formulaStr, 15);
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Width and Height are two separate cell writes. If the second throws, the new width stays
		/// in place.
		/// </summary>
		private bool setShapeSize(Visio.Shape visShape, double Width, double Height, string UnitStr)
		{
			if (myApp == null)
			{
				return false;
			}
			if (visShape != null)
			{
				try
				{
					visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
								(short)Visio.VisRowIndices.visRowXFormOut,
								(short)Visio.VisCellIndices.visXFormWidth].FormulaU = string.Format(CultureInfo.InvariantCulture, "{0} {1}", Width, UnitStr);
					visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
								(short)Visio.VisRowIndices.visRowXFormOut,
								(short)Visio.VisCellIndices.visXFormHeight].FormulaU = string.Format(CultureInfo.InvariantCulture, "{0} {1}", Height, UnitStr);
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
					return false;
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Requires a non-empty IdList and equal counts in IdList, WidthList and HeightList.
		/// UnitStrList must hold as many entries too, and a short list throws inside the try block,
		/// giving false. Each shape takes eight shorts: two cells of four shorts each.
		/// </summary>
		private bool setShapeSizeMany(Visio.Page visPage, Array IdList, List<double> WidthList, List<double> HeightList, List<string> UnitStrList)
		{
			if (myApp == null)
			{
				return false;
			}
			if (IdList.Length == 0)
				return false;
			if (IdList.Length != WidthList.Count)
				return false;
			if (WidthList.Count != HeightList.Count)
				return false;

			List<short> idList = new List<short>(IdList.Length * 2 * 2 * 2);
			List<object> strList = new List<object>(IdList.Length * 2);
			for (int i = 0; i < IdList.Length; i++)
			{
				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowXFormOut);
				idList.Add((short)Visio.VisCellIndices.visXFormWidth);
				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowXFormOut);
				idList.Add((short)Visio.VisCellIndices.visXFormHeight);
			}
			try
			{
				for (int i = 0; i < IdList.Length; i++)
				{
					strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", WidthList[i], UnitStrList[i]));
					strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", HeightList[i], UnitStrList[i]));
				}
				Array formulaIds = idList.ToArray();
				Array formulaStr = strList.ToArray();
				visPage.SetFormulas(formulaIds, formulaStr, 15);
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.Write(e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the fill foreground colour as THEMEGUARD of the RGB text, and returns false for a
		/// null shape or a COM error.
		/// </summary>
		private bool setForegroundColor(Visio.Shape visShape, long rgbColor)
		{
			RGB rgb = new RGB(rgbColor);
			if (myApp == null)
			{
				return false;
			}
			if (visShape != null)
			{
				try
				{
					visShape.CellsSRC[(short)Visio.VisSectionIndices.visSectionObject,
								(short)Visio.VisRowIndices.visRowFill,
								(short)Visio.VisCellIndices.visFillForegnd].FormulaU = string.Format("THEMEGUARD({0})", rgb.ToString());
					return true;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return false;
		}
		/// <summary>
		/// Writes three cells per shape: fill colour, fill pattern and line pattern, which means
		/// twelve shorts and three strings each. A transparent colour gets fill pattern 0, any
		/// other colour gets 1, and the line pattern is always 0. For example, two shapes where the
		/// second is transparent give strings THEMEGUARD(c1), "1", "0", THEMEGUARD(c2), "0", "0".
		/// The flag value here is passed as given.
		/// </summary>
		private bool setForegroundColorMany(Visio.Page visPage, Array IdList, List<long> colorList)
		{
			if (myApp == null)
			{
				return false;
			}
			if (IdList.Length == 0)
				return false;
			if (IdList.Length != colorList.Count)
				return false;

			List<short> idList = new List<short>(IdList.Length * 2 * 2 * 3);
			List<object> strList = new List<object>(IdList.Length * 2 * 2 * 1);
			for (int i = 0; i < IdList.Length; i++)
			{
				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowFill);
				idList.Add((short)Visio.VisCellIndices.visFillForegnd);
				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowFill);
				idList.Add((short)Visio.VisCellIndices.visFillPattern);
				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowLine);
				idList.Add((short)Visio.VisCellIndices.visLinePattern);
			}

			try
			{
				RGB rgb = null;
				for (int i = 0; i < IdList.Length; i++)
				{
					rgb = new RGB(colorList[i]);
					strList.Add(string.Format("THEMEGUARD({0})", rgb.ToString()));
					if (rgb.IsTransparent())
					{
						strList.Add("0");
					}
					else
					{
						strList.Add("1");
					}
					strList.Add("0");
				}
				Array formulaIds = idList.ToArray();
				Array formulaStr = strList.ToArray();
				visPage.SetFormulas(formulaIds, formulaStr, 2);
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.Write(e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// LineAttr is read before the application check, so it must not be null. The weight is
		/// written as "Thickness unit", for example 0.5 with "mm" gives "0.5 mm".
		/// </summary>
		private bool setLineColor(Visio.Shape visShape, LineAttribute LineAttr)
		{
			RGB drawRGB = new RGB(LineAttr.Color);
			bool trans = drawRGB.IsTransparent();

			List<short> idList = new List<short>();
			List<object> strList = new List<object>();
			if (myApp == null)
			{
				return false;
			}
			if (visShape != null)
			{
				try
				{
					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowLine);
					idList.Add((short)Visio.VisCellIndices.visLinePattern);
					// A transparent colour forces the line pattern to None so no line is drawn.
					// Otherwise the FormTypes enum value is written as its number.
					strList.Add(string.Format("{0:d}", trans ? LineAttribute.FormTypes.None : LineAttr.FormType));

					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowLine);
					idList.Add((short)Visio.VisCellIndices.visLineColor);
					strList.Add(string.Format("THEMEGUARD({0})", drawRGB.ToString()));

					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowLine);
					idList.Add((short)Visio.VisCellIndices.visLineWeight);
					strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", LineAttr.Thickness, LineAttr.UnitStr));

					Array formulaIds = idList.ToArray();
					Array formulaStr = strList.ToArray();
					visShape.SetFormulas(formulaIds, formulaStr, 15);
					return true;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return false;
		}
		/// <summary>
		/// Page-level version of setLineColor. The i-th attribute is written to the i-th ID, so
		/// IdList must hold at least as many entries as LineAttrList.
		/// </summary>
		private bool setLineColorMany(Visio.Page visPage, Array IdList, List<LineAttribute> LineAttrList)
		{
			List<short> idList = new List<short>();
			List<object> strList = new List<object>();
			if (myApp == null)
			{
				return false;
			}
			int i = 0;
			foreach (LineAttribute lineAttr in LineAttrList)
			{
				RGB drawRGB = new RGB(lineAttr.Color);
				bool trans = drawRGB.IsTransparent();

				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowLine);
				idList.Add((short)Visio.VisCellIndices.visLinePattern);
				strList.Add(string.Format("{0:d}", trans ? LineAttribute.FormTypes.None : lineAttr.FormType));

				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowLine);
				idList.Add((short)Visio.VisCellIndices.visLineColor);
				strList.Add(string.Format("THEMEGUARD({0})", drawRGB.ToString()));

				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowLine);
				idList.Add((short)Visio.VisCellIndices.visLineWeight);
				strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", lineAttr.Thickness, lineAttr.UnitStr));
				i++;
			}
			{
				Array formulaIds = idList.ToArray();
				Array formulaStr = strList.ToArray();
				try
				{
					visPage.SetFormulas(formulaIds, formulaStr, 15);
					return true;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
				return false;
			}
		}


		/// <summary>
		/// Writes begin formulas only when visStart is given and end formulas only when visEnd is
		/// given, so one end can stay free. The formulas read the other shape's connection cells,
		/// so the line end moves when that shape moves.
		/// </summary>
		private bool setConnectLine(Visio.Shape visShape, Visio.Shape visStart, int index1, Visio.Shape visEnd, int index2)
		{
			if (myApp == null)
			{
				return false;
			}
			if (visShape != null)
			{
				List<short> idList = new List<short>();
				List<object> strList = new List<object>();
				try
				{
					string startShapeName;
					string startShapeFormula;
					if (visStart != null)
					{
						startShapeName = visStart.NameU;
						// The begin point is pinned to connection row index1 of the start shape,
						// and GUARD keeps it there when the line is moved. The name is quoted, as
						// a name with a space ("Star 5") must be. With NameU "Circle.3" and index
						// 2 the formula is
						// GUARD(PAR(PNT('Circle.3'!Connections.X2,'Circle.3'!Connections.Y2))).
						// Both BeginX and BeginY get this same formula.
						startShapeFormula = string.Format("GUARD(PAR(PNT('{0}'!Connections.X{1},'{0}'!Connections.Y{1})))",
						startShapeName, index1);
						idList.Add((short)Visio.VisSectionIndices.visSectionObject);
						idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
						idList.Add((short)Visio.VisCellIndices.vis1DBeginX);
						idList.Add((short)Visio.VisSectionIndices.visSectionObject);
						idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
						idList.Add((short)Visio.VisCellIndices.vis1DBeginY);
						strList.Add(startShapeFormula);
						strList.Add(startShapeFormula);
					}
					string endShapeName;
					string endShapeFormula;
					if (visEnd != null)
					{
						endShapeName = visEnd.NameU;
						endShapeFormula = string.Format("GUARD(PAR(PNT('{0}'!Connections.X{1},'{0}'!Connections.Y{1})))",
						endShapeName, index2);
						idList.Add((short)Visio.VisSectionIndices.visSectionObject);
						idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
						idList.Add((short)Visio.VisCellIndices.vis1DEndX);
						idList.Add((short)Visio.VisSectionIndices.visSectionObject);
						idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
						idList.Add((short)Visio.VisCellIndices.vis1DEndY);
						strList.Add(endShapeFormula);
						strList.Add(endShapeFormula);
					}
					Array formulaIds = idList.ToArray();
					Array formulaStr = strList.ToArray();
					visShape.SetFormulas(formulaIds, formulaStr, 15);
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
					return false;
				}
				return true;
			}
			return false;
		}
		/// <summary>
		/// Page-level version of setConnectLine. A null IdList, an empty IdList, or two empty shape
		/// lists return true without writing. Otherwise all five lists must have the same length.
		/// For example, three lines need three entries in each list, with null wherever an end
		/// stays free.
		/// </summary>
		private bool setConnectLineMany(Visio.Page visPage, Array IdList, List<Visio.Shape> startShapeList, List<int> startIndexList, List<Visio.Shape> endShapeList, List<int> endIndexList)
		{
			List<short> idList = new List<short>();
			List<object> strList = new List<object>();
			if (myApp == null)
			{
				return false;
			}
			if (visPage == null)
			{
				return false;
			}
			if (IdList == null)
			{
				return true;
			}
			if (IdList.Length == 0)
			{
				return true;
			}
			if (startShapeList.Count == 0 && endShapeList.Count == 0)
			{
				return true;
			}
			if (IdList.Length != startShapeList.Count || startShapeList.Count != startIndexList.Count
			|| startIndexList.Count != endShapeList.Count || endShapeList.Count != endIndexList.Count)
			{
				return false;
			}

			for (int i = 0; i < startShapeList.Count; i++)
			{
				string startShapeName;
				string startShapeFormula;
				if (startShapeList[i] != null)
				{
					startShapeName = startShapeList[i].NameU;
					startShapeFormula = string.Format("GUARD(PAR(PNT('{0}'!Connections.X{1},'{0}'!Connections.Y{1})))",
					startShapeName, startIndexList[i]);
					idList.Add((short)IdList.GetValue(i));
					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
					idList.Add((short)Visio.VisCellIndices.vis1DBeginX);
					strList.Add(startShapeFormula);
					idList.Add((short)IdList.GetValue(i));
					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
					idList.Add((short)Visio.VisCellIndices.vis1DBeginY);
					strList.Add(startShapeFormula);
				}
				string endShapeName;
				string endShapeFormula;
				if (endShapeList[i] != null)
				{
					endShapeName = endShapeList[i].NameU;
					endShapeFormula = string.Format("GUARD(PAR(PNT('{0}'!Connections.X{1},'{0}'!Connections.Y{1})))",
					endShapeName, endIndexList[i]);
					idList.Add((short)IdList.GetValue(i));
					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
					idList.Add((short)Visio.VisCellIndices.vis1DEndX);
					strList.Add(endShapeFormula);
					idList.Add((short)IdList.GetValue(i));
					idList.Add((short)Visio.VisSectionIndices.visSectionObject);
					idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
					idList.Add((short)Visio.VisCellIndices.vis1DEndY);
					strList.Add(endShapeFormula);
				}
			}
			{
				Array formulaIds = idList.ToArray();
				Array formulaStr = strList.ToArray();
				try
				{
					visPage.SetFormulas(formulaIds, formulaStr, 15);
					return true;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
					return false;
				}
			}
		}

		/// <summary>
		/// Page-level version of setShapeBeginEndPos. Each start and end position is written with
		/// its own UnitStr. IdList, posStartList and posEndList must have the same length, or false
		/// is returned.
		/// </summary>
		private bool setLinePositionMany(Visio.Page visPage, Array IdList, List<DimValue> posStartList, List<DimValue> posEndList)
		{
			List<short> idList = new List<short>();
			List<object> strList = new List<object>();
			if (myApp == null)
			{
				return false;
			}
			if (visPage == null)
			{
				return false;
			}
			if (IdList.Length != posStartList.Count || posStartList.Count != posEndList.Count)
			{
				return false;
			}
			for (int i = 0; i < posStartList.Count; i++)
			{
				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
				idList.Add((short)Visio.VisCellIndices.vis1DBeginX);
				strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", posStartList[i].X, posStartList[i].UnitStr));

				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
				idList.Add((short)Visio.VisCellIndices.vis1DBeginY);
				strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", posStartList[i].Y, posStartList[i].UnitStr));

				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
				idList.Add((short)Visio.VisCellIndices.vis1DEndX);
				strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", posEndList[i].X, posEndList[i].UnitStr));

				idList.Add((short)IdList.GetValue(i));
				idList.Add((short)Visio.VisSectionIndices.visSectionObject);
				idList.Add((short)Visio.VisRowIndices.visRowXForm1D);
				idList.Add((short)Visio.VisCellIndices.vis1DEndY);
				strList.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1}", posEndList[i].Y, posEndList[i].UnitStr));
			}
			{
				Array formulaIds = idList.ToArray();
				Array formulaStr = strList.ToArray();
				try
				{
					visPage.SetFormulas(formulaIds, formulaStr, 15);
					return true;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
				return false;
			}
		}
	}
}
