using System;
using System.Collections.Generic;
using Sakura.GW.AbstractLayer;
using Sakura.GW.AbstractLayer.Visio;
using Sakura.GW.AbstractLayer.Draw;

namespace Sakura.GW.Visio.Draw
{
	using Visio = Microsoft.Office.Interop.Visio;

	public partial class VisioAddInLib_draw
	{
		public VisioAddInLib_draw(Visio.Application app)
		{
			myApp = app;
			if (myApp != null)
			{
				// Quitting the application calls the functions registered through
				// setCallbackVisioClosed.
				myApp.BeforeQuit += myApp_BeforeQuit;
			}
		}

		public void Dispose()
		{
			// After Dispose every method fails as if initialisation had failed.
			if (myApp != null)
			{
				myApp.BeforeQuit -= myApp_BeforeQuit;
				myApp = null;
			}
		}

		private void myApp_BeforeQuit(Visio.Application app)
		{
			if (VisioClosedFunc != null)
			{
				VisioClosedFunc();
			}
		}

		public object openDocument(string fullPath, out string docName)
		{
			Visio.Document visDoc = null;
			docName = "";

			if (myApp == null)
			{
				//	初期化に失敗。
				return null;
			}

			try
			{
				// No flags: the file opens visible and so becomes the active document, which the
				// add-in relies on when it takes the opened file over.
				visDoc = myApp.Documents.OpenEx(fullPath, 0);
				if (visDoc != null)
				{
					// As in createDocument, a document whose masters cannot be prepared is closed
					// again and null is returned.
					if (createMaster(visDoc) == false)
					{
						closeDocument(visDoc);
						return null;
					}
					docName = visDoc.Name;
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.Write(e);
				return null;
			}

			return visDoc;
		}

		public bool initializeDocument(object handleDoc, out string fullPath)
		{
			Visio.Document visDoc = (Visio.Document)handleDoc;
			fullPath = "";

			if (myApp == null)
			{
				//	初期化に失敗。
				return false;
			}
			if (visDoc != null)
			{
				try
				{
					// A document taken over from the user gets the masters that drawing needs.
					// Its path is FullName, which for a document never saved is its name.
					if (createMaster(visDoc))
					{
						fullPath = visDoc.FullName;
						return true;
					}
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return false;
		}

		public object createPage(object handleDoc, ref string pageName)
		{
			Visio.Document visDoc = (Visio.Document)handleDoc;

			if (myApp == null)
			{
				//	初期化に失敗。
				return null;
			}
			if (visDoc != null)
			{
				try
				{
					Visio.Page visPage = visDoc.Pages.Add();
					// An empty name keeps the name the new page was given and hands it back;
					// any other name renames the page.
					if (pageName == "")
					{
						pageName = visPage.Name;
					}
					else
					{
						visPage.Name = pageName;
					}
					return visPage;
				}
				catch (Exception e)
				{
					System.Diagnostics.Trace.Write(e);
				}
			}
			return null;
		}

		public bool drawPointMany(List<DrawAttribute> attrList, out List<object> objHandleList)
		{
			objHandleList = new List<object>();

			if (myApp == null)
			{
				return false;
			}
			// Nothing to draw counts as success with no handles.
			if (attrList.Count == 0)
			{
				return true;
			}
			Visio.Page visPage = getCommonPage(attrList);
			if (visPage == null)
			{
				return false;
			}

			try
			{
				Array dropIds = new object[attrList.Count];
				List<double> dropPosList = new List<double>(attrList.Count * 2);
				List<DimValue> posList = new List<DimValue>(attrList.Count);
				List<string> locPinList = new List<string>(attrList.Count);
				List<double> sizeList = new List<double>(attrList.Count);
				List<string> unitList = new List<string>(attrList.Count);
				List<long> colorList = new List<long>(attrList.Count);

				for (int i = 0; i < attrList.Count; i++)
				{
					PointAttribute pointAttr = attrList[i].getPointAttr();
					dropIds.SetValue(getPointMaster(visPage, pointAttr.FormType), i);
					dropPosList.Add(pointAttr.CenterPosition.InchX);
					dropPosList.Add(pointAttr.CenterPosition.InchY);
					posList.Add(pointAttr.CenterPosition);
					// An empty LocPin leaves the master's own, as drawPoint does.
					locPinList.Add("");
					// The size is held in DimValue.Value, in that DimValue's unit.
					sizeList.Add(pointAttr.Size.Value);
					unitList.Add(pointAttr.Size.UnitStr);
					colorList.Add(pointAttr.Color);
				}

				Array dropPos = dropPosList.ToArray();
				Array retIds = null;
				visPage.DropManyU(dropIds, dropPos, out retIds);
				// The handles are matched to attrList by index, so every point must have been
				// dropped.
				if (retIds.Length != attrList.Count)
				{
					return false;
				}

				if (setShapePinMany(visPage, retIds, posList, locPinList, locPinList) == false)
				{
					return false;
				}
				if (setShapeSizeMany(visPage, retIds, sizeList, sizeList, unitList) == false)
				{
					return false;
				}

				// A cross gets its two control handles moved, as in drawPoint.
				List<short> crossIdList = new List<short>();
				List<object> crossStrList = new List<object>();
				for (int i = 0; i < attrList.Count; i++)
				{
					PointAttribute pointAttr = attrList[i].getPointAttr();
					if (pointAttr.FormType == PointAttribute.FormTypes.Cross)
					{
						crossIdList.Add((short)retIds.GetValue(i));
						crossIdList.Add((short)Visio.VisSectionIndices.visSectionControls);
						crossIdList.Add((short)1);
						crossIdList.Add((short)Visio.VisCellIndices.visCtlX);
						crossStrList.Add(string.Format("Width/3+0.0 {0}", pointAttr.UnitStr));

						crossIdList.Add((short)retIds.GetValue(i));
						crossIdList.Add((short)Visio.VisSectionIndices.visSectionControls);
						crossIdList.Add((short)0);
						crossIdList.Add((short)Visio.VisCellIndices.visCtlY);
						crossStrList.Add(string.Format("Height/3+0.0 {0}", pointAttr.UnitStr));
					}
				}
				if (crossIdList.Count > 0)
				{
					Array formulaIds = crossIdList.ToArray();
					Array formulaStr = crossStrList.ToArray();
					visPage.SetFormulas(formulaIds, formulaStr, 15);
				}

				if (setForegroundColorMany(visPage, retIds, colorList) == false)
				{
					return false;
				}

				for (int i = 0; i < retIds.Length; i++)
				{
					objHandleList.Add(visPage.Shapes.get_ItemFromID((short)retIds.GetValue(i)));
				}

				// As in drawPoint, the result of drawing the labels is ignored, so a label that
				// fails to draw does not fail the points.
				drawTitleMany(visPage, attrList);
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.Write(e);
				return false;
			}
			return true;
		}

		public bool drawLineMany(List<DrawAttribute> attrList, out List<object> objHandleList)
		{
			objHandleList = new List<object>();

			if (myApp == null)
			{
				return false;
			}
			// Nothing to draw counts as success with no handles.
			if (attrList.Count == 0)
			{
				return true;
			}
			Visio.Page visPage = getCommonPage(attrList);
			if (visPage == null)
			{
				return false;
			}

			try
			{
				Visio.Master visMaster = visPage.Document.Masters.get_ItemU(CommonShapeName_Line);
				if (visMaster == null)
				{
					return false;
				}

				Array dropIds = new object[attrList.Count];
				List<double> dropPosList = new List<double>(attrList.Count * 2);
				List<LineAttribute> lineAttrList = new List<LineAttribute>(attrList.Count);
				List<DimValue> startPosList = new List<DimValue>(attrList.Count);
				List<DimValue> endPosList = new List<DimValue>(attrList.Count);
				List<Visio.Shape> startShapeList = new List<Visio.Shape>(attrList.Count);
				List<int> startIndexList = new List<int>(attrList.Count);
				List<Visio.Shape> endShapeList = new List<Visio.Shape>(attrList.Count);
				List<int> endIndexList = new List<int>(attrList.Count);

				for (int i = 0; i < attrList.Count; i++)
				{
					LineAttribute lineAttr = attrList[i].getLineAttr();
					dropIds.SetValue(visMaster, i);
					dropPosList.Add(lineAttr.StartPosition.InchX);
					dropPosList.Add(lineAttr.StartPosition.InchY);
					lineAttrList.Add(lineAttr);
					startPosList.Add(lineAttr.StartPosition);
					endPosList.Add(lineAttr.EndPosition);

					// A line without a connect attribute keeps a null shape at that end, which
					// setConnectLineMany skips.
					ConnectAttribute connectStart = attrList[i].ConnectStartAttribute;
					ConnectAttribute connectEnd = attrList[i].ConnectEndAttribute;
					startShapeList.Add(connectStart != null ? (Visio.Shape)connectStart.connectHandle : null);
					startIndexList.Add(getConnectIndex(connectStart));
					endShapeList.Add(connectEnd != null ? (Visio.Shape)connectEnd.connectHandle : null);
					endIndexList.Add(getConnectIndex(connectEnd));
				}

				Array dropPos = dropPosList.ToArray();
				Array retIds = null;
				visPage.DropManyU(dropIds, dropPos, out retIds);
				if (retIds.Length != attrList.Count)
				{
					return false;
				}

				// The end points are written first; gluing then replaces those of connected ends.
				if (setLinePositionMany(visPage, retIds, startPosList, endPosList) == false)
				{
					return false;
				}
				if (setLineColorMany(visPage, retIds, lineAttrList) == false)
				{
					return false;
				}
				if (setConnectLineMany(visPage, retIds, startShapeList, startIndexList, endShapeList, endIndexList) == false)
				{
					return false;
				}

				for (int i = 0; i < retIds.Length; i++)
				{
					objHandleList.Add(visPage.Shapes.get_ItemFromID((short)retIds.GetValue(i)));
				}

				// The labels (tick labels on the axes) are drawn as in drawLine, whose result is
				// ignored too.
				drawTitleMany(visPage, attrList);
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.Write(e);
				return false;
			}
			return true;
		}

		public bool drawBarMany(List<DrawAttribute> attrList, out List<object> objHandleList)
		{
			objHandleList = new List<object>();

			if (myApp == null)
			{
				return false;
			}
			// Nothing to draw counts as success with no handles; line charts come here with no
			// bars.
			if (attrList.Count == 0)
			{
				return true;
			}
			Visio.Page visPage = getCommonPage(attrList);
			if (visPage == null)
			{
				return false;
			}

			try
			{
				Visio.Master visMaster = visPage.Document.Masters.get_ItemU(CommonShapeName_Rectangle);
				if (visMaster == null)
				{
					return false;
				}

				List<int> drawIndexList = new List<int>(attrList.Count);
				List<object> dropIdList = new List<object>(attrList.Count);
				List<double> dropPosList = new List<double>(attrList.Count * 2);
				List<DimValue> posList = new List<DimValue>(attrList.Count);
				List<string> locPinXList = new List<string>(attrList.Count);
				List<string> locPinYList = new List<string>(attrList.Count);
				List<double> widthList = new List<double>(attrList.Count);
				List<double> heightList = new List<double>(attrList.Count);
				List<string> unitList = new List<string>(attrList.Count);
				List<long> colorList = new List<long>(attrList.Count);

				for (int i = 0; i < attrList.Count; i++)
				{
					BarAttribute barAttr = attrList[i].getBarAttr();
					// As in drawBar, an invalid bar is not drawn. Its handle stays null so that
					// the handles still line up with attrList.
					objHandleList.Add(null);
					if (barAttr.Valid() == false)
					{
						continue;
					}
					drawIndexList.Add(i);
					dropIdList.Add(visMaster);
					dropPosList.Add(barAttr.StartPosition.InchX);
					dropPosList.Add(barAttr.StartPosition.InchY);

					// drawBar drops the bar at the start point and then moves the pin back by the
					// bar's length, so the pin ends on the end point: a vertical bar stands on the
					// end Y with its base centred on the start X, and a horizontal bar starts at
					// the end X, centred on the start Y. Here the pin is set there directly.
					DimValue pos = new DimValue(barAttr.StartPosition);
					if (barAttr.TypeBar == BarType.Vertical)
					{
						pos.Y = barAttr.EndPosition.Y;
						locPinXList.Add("Width*0.5");
						locPinYList.Add("Height*0");
						widthList.Add(barAttr.Width);
						heightList.Add(barAttr.StartPosition.Y - barAttr.EndPosition.Y);
					}
					else
					{
						pos.X = barAttr.EndPosition.X;
						locPinXList.Add("Width*0");
						locPinYList.Add("Height*0.5");
						widthList.Add(barAttr.StartPosition.X - barAttr.EndPosition.X);
						heightList.Add(barAttr.Width);
					}
					posList.Add(pos);
					unitList.Add(pos.UnitStr);
					colorList.Add(barAttr.Color);
				}
				if (drawIndexList.Count == 0)
				{
					return true;
				}

				Array dropIds = dropIdList.ToArray();
				Array dropPos = dropPosList.ToArray();
				Array retIds = null;
				visPage.DropManyU(dropIds, dropPos, out retIds);
				if (retIds.Length != drawIndexList.Count)
				{
					return false;
				}

				if (setShapePinMany(visPage, retIds, posList, locPinXList, locPinYList) == false)
				{
					return false;
				}
				if (setShapeSizeMany(visPage, retIds, widthList, heightList, unitList) == false)
				{
					return false;
				}
				// This also sets the line pattern to 0, so the bar has no outline, as in drawBar.
				if (setForegroundColorMany(visPage, retIds, colorList) == false)
				{
					return false;
				}

				for (int i = 0; i < retIds.Length; i++)
				{
					objHandleList[drawIndexList[i]] = visPage.Shapes.get_ItemFromID((short)retIds.GetValue(i));
				}
			}
			catch (Exception e)
			{
				System.Diagnostics.Trace.Write(e);
				return false;
			}
			return true;
		}

		/// <summary>
		/// The page that every attribute targets: one DropManyU call places every shape, so, as in
		/// drawTitleMany, they have to share it. null when they do not.
		/// </summary>
		private Visio.Page getCommonPage(List<DrawAttribute> attrList)
		{
			Visio.Page visPage = attrList[0].pageHandle as Visio.Page;
			foreach (DrawAttribute attr in attrList)
			{
				if ((attr.pageHandle as Visio.Page) != visPage)
				{
					return null;
				}
			}
			return visPage;
		}

		/// <summary>
		/// The same master choice as drawPoint; an unknown form gives a circle.
		/// </summary>
		private Visio.Master getPointMaster(Visio.Page visPage, PointAttribute.FormTypes formType)
		{
			switch (formType)
			{
				case PointAttribute.FormTypes.Circle:
					return visPage.Document.Masters.get_ItemU(BasicShapeName_Circle);
				case PointAttribute.FormTypes.Triangle:
					return visPage.Document.Masters.get_ItemU(BasicShapeName_Triangle);
				case PointAttribute.FormTypes.Square:
					return visPage.Document.Masters.get_ItemU(BasicShapeName_Square);
				case PointAttribute.FormTypes.Angle5:
					return visPage.Document.Masters.get_ItemU(BasicShapeName_Pentagon);
				case PointAttribute.FormTypes.Angle6:
					return visPage.Document.Masters.get_ItemU(BasicShapeName_Hexagon);
				case PointAttribute.FormTypes.Angle7:
					return visPage.Document.Masters.get_ItemU(BasicShapeName_Heptagon);
				case PointAttribute.FormTypes.Angle8:
					return visPage.Document.Masters.get_ItemU(BasicShapeName_Octagon);
				case PointAttribute.FormTypes.Star:
					return visPage.Document.Masters.get_ItemU(BasicShapeName_Star);
				case PointAttribute.FormTypes.Cross:
					return visPage.Document.Masters.get_ItemU(BasicShapeName_Cross);
				default:
					return visPage.Document.Masters.get_ItemU(BasicShapeName_Circle);
			}
		}

		/// <summary>
		/// The same connection rows as drawLine: circle uses connection 2, octagon uses 9, and
		/// every other shape, or no shape, uses 1.
		/// </summary>
		private int getConnectIndex(ConnectAttribute connectAttr)
		{
			if (connectAttr != null && connectAttr.formType == PointAttribute.FormTypes.Circle)
			{
				return 2;
			}
			if (connectAttr != null && connectAttr.formType == PointAttribute.FormTypes.Angle8)
			{
				return 9;
			}
			return 1;
		}
	}
}
