/*
 * Places plan-view text notes that label structural beams, walls, columns and floors with their
 * section sizes, thickness or elevation offset. Each public Mark method first checks that the
 * active view is a plan and calls DeleteMark for its kind. It then opens one transaction and sets
 * up a named text note type from a stored style. Next it walks the elements in the view, keeps one
 * category, builds the label text and places a note. Section matching data and text styles are
 * loaded once in the constructor and shared by every call. Elements with no matched section get no
 * note, and a single warning is shown after the loop if any were skipped.
 */
using System.Collections.Generic;
using Autodesk.Revit.DB;
using RevitGeo;
using MessageBox = System.Windows.Forms.MessageBox;
using RevitElment;
using RevitTool;
using System;

namespace RevitModel
{
    public class Hi_MarkSection
    {
        /// <summary>
        /// Command context that supplies the document, the UI document's active view and the
        /// command data passed to the element wrappers.
        /// </summary>
        private Hi_TCommandData m_tDoc;
        /// <summary>
        /// Style source; GetTextStyle is queried with a different style name for each mark kind.
        /// </summary>
        private Hi_MarkParaData m_mPd;
        /// <summary>
        /// Section matching table. ReturnMatchPara takes a family id for beams and columns, a wall
        /// type id for walls and a floor type id for floors, and a null result marks the element as
        /// unmatched.
        /// </summary>
        private Hi_PiParameter m_piPara;
        
        /// <summary>
        /// Label styles and matching parameters are read here only, so every Mark call on this
        /// instance reuses what was loaded at construction.
        /// </summary>
        public Hi_MarkSection(Hi_TCommandData tDoc)
        {
            m_tDoc = tDoc;
            m_mPd = new Hi_MarkParaData(m_tDoc);
            m_mPd.GetLabSty();
            m_piPara = new Hi_PiParameter(m_tDoc);
            m_piPara.ReadMatchPara();
        }

        //判断是否正确视图
        private bool CheckView()
        {
            // The cast yields null for any view that is not a ViewPlan, so sections, 3D views and
            // sheets are refused with a message and nothing is changed.
            if (m_tDoc.Doc.ActiveView as ViewPlan == null)
            {
                MessageBox.Show("请在平面视图中插入截面标注！");
                return false;
            }
            return true;
        }

        //删除构件的注释
        public void DeleteMark(EN_ENELEMTYPE enType)
        {
            // DeleteMark is public, so it repeats the view check for callers that use it on its
            // own.
            if(!CheckView())
            {
                return;
            }

            //获取当前视图中的注释
            Hi_RcTravelElement rcTravel = new Hi_RcTravelElement(m_tDoc.commandData);
            // Notes are gathered for the active view, and deletion below goes by text note type
            // name, not by which element a note labels.
            List<TextNote> lsTextNote = rcTravel.ReturnTextNote(m_tDoc.uiDoc.ActiveView);

            // This transaction ends before the calling Mark method opens its own, so the two never
            // overlap.
            Transaction trans = Hi_TSystem.TransStart(m_tDoc.Doc, "NORRATROTrans");
            foreach (TextNote textNote in lsTextNote)
            {
                string strNoteType = "";
                // The Mark methods pass the element kinds, the Delete commands the mark kinds.
                switch (enType)
                {
                    // Each pair maps to the type name that the matching Mark method creates, so
                    // deletion depends on those names staying identical in both places.
                    case EN_ENELEMTYPE.WALL_SEC_MARK:
                    case EN_ENELEMTYPE.EN_ENELEMTYPE_RCWALL: strNoteType = "墙厚度标注"; break;
                    case EN_ENELEMTYPE.COLUMN_SEC_MARK:
                    case EN_ENELEMTYPE.EN_ENELEMTYPE_RCCOLUMN: strNoteType = "柱截面标注"; break;
                    case EN_ENELEMTYPE.BEAM_SEC_MARK:
                    case EN_ENELEMTYPE.EN_ENELEMTYPE_RCFRAMING: strNoteType = "梁截面标注"; break;
                    case EN_ENELEMTYPE.SLAB_SEC_MARK:
                    case EN_ENELEMTYPE.EN_ENELEMTYPE_RCFLOOR: strNoteType = "楼板信息标注"; break;
                }

                // Every note of that type in the list is deleted, including notes placed by hand
                // with the same type.
                if (textNote.TextNoteType.Name == strNoteType)
                {
                    m_tDoc.Doc.Delete(textNote.Id);
                }
            }
            Hi_TSystem.TransEnd(trans);
        }

        //插入梁图
        public void MarkBeam()
        {
            if (!CheckView())
            {
                return;
            }

            // Clears earlier beam labels so that rerunning does not stack duplicates; it must come
            // before TransStart below because it opens and closes its own transaction.
            DeleteMark(EN_ENELEMTYPE.EN_ENELEMTYPE_RCFRAMING);

            //获取梁
            Hi_RcTravelElement rcTravel = new Hi_RcTravelElement(m_tDoc.commandData);
            List <Autodesk.Revit.DB.Element> lstElement = rcTravel.ReturnExistElement(m_tDoc.uiDoc.ActiveView);

            Transaction trans = Hi_TSystem.TransStart(m_tDoc.Doc, "NORRATROTrans");

            Hi_TextStyle textStyle = m_mPd.GetTextStyle("梁截面");
            Hi_TDwTextType dwType = new Hi_TDwTextType(m_tDoc.Doc, "梁截面标注");
            // The type is set up from the stored style on every run. Font, height and width factor
            // come from the style, and the sheet offset is fixed at 0.
            dwType.CreateTextType();
            dwType.SetFont(textStyle.strFont);
            dwType.SetSize(textStyle.fTextHt);
            dwType.SetWidthScale(textStyle.fWidthRt);
            dwType.SetOffsetSheet(0);

            bool bOver = false;

            foreach (var element in lstElement)
            {
                // Keeps structural framing only; the cast that follows also drops any framing
                // element that is not a FamilyInstance.
                if(element.Category.Id != m_tDoc.Doc.Settings.Categories[BuiltInCategory.OST_StructuralFraming].Id)
                {
                    continue;
                }
                FamilyInstance beam = element as FamilyInstance;
                if (beam == null)
                {
                    continue;
                }
                Hi_RcFraming rcFrame = new Hi_RcFraming(m_tDoc.commandData, beam);

                // Matching is by family id, so all types of one family share a section definition.
                // A miss sets bOver and the beam gets no label.
                PiSection section = m_piPara.ReturnMatchPara(beam.Symbol.Family.Id.IntegerValue);
                if (section == null)
                {
                    bOver = true;
                    continue;
                }
                //获取梁截面
                double dB = 0;
                double dH = 0;
                // Width and height are filled from the beam type, but only the width dB is used,
                // for the offset below.
                section.GetSectionBandH(beam.Symbol, ref dB, ref dH);

                //获取梁线位置
                Mi_Curve c = rcFrame.Curve.Copy();
                c.ZtoZore();
                c.AdjustTerminal(true);
                Mi_XYZ dirP = c.DirectionMiddle();
                dirP.Normalize();
                // Example: EccY 0 and dB 0.8 give dXYOff 0.4, so the text point lies 0.4 from the
                // curve's mid point along the normalized DirectionMiddle vector.
                double dXYOff = rcFrame.EccY + dB * 0.5;//截面中线线为基准横轴
                Mi_XYZ pInsert = c.PointAt(0.5, 0).Ecc(dXYOff * dirP.X, dXYOff * dirP.Y, 0);

                PiSection matchPara = m_piPara.ReturnMatchPara(beam.Symbol.Family.Id.IntegerValue);
                List<string> lstPara = matchPara.GetLenParaName();
                string strDim = "";
                for (int i = 0; i < lstPara.Count; i++)
                {
                    // Values are read in Revit's internal feet and multiplied by 304.8 to get
                    // millimetres. For example, 0.82 ft gives 249.94, which rounds to 250, so two
                    // names can yield "250X600". The order from GetLenParaName sets the order of
                    // the numbers.
                    int nDim = (int)Math.Round(Hi_TPara.GetParaValue<double>(beam.Symbol, lstPara[i]) * 304.8);
                    strDim += nDim.ToString();
                    if(i != lstPara.Count - 1)
                    {
                        strDim += "X";
                    }
                }

                //梁夹角
                double adAngle = c.DirectionAt(0.5) + Math.PI;

                Hi_TDwText cTextNote = new Hi_TDwText(m_tDoc.Doc, m_tDoc.uiDoc.ActiveView, pInsert, strDim, adAngle, 1, 3.5);
                // The type is found by the name configured above, so each label carries the stored
                // style.
                TextNoteType textType = Hi_TFamily.FindTextNoteTpye(m_tDoc.Doc, dwType.ReturnTextType().Name);
                cTextNote.SetTextNoteType(textType);
                cTextNote.CreateTextNote();
            }

            // One warning covers all unmatched beams and does not say which ones they are.
            if(bOver)
            {
                MessageBox.Show("模型中存在未标注的截面，如需标注请检查项目匹配信息");
            }

            Hi_TSystem.TransEnd(trans);
        }

        //插入墙图
        public void MarkWall()
        {
            if (!CheckView())
            {
                return;
            }

            // Removes earlier wall notes before new ones are placed, in its own transaction, as
            // for beams.
            DeleteMark(EN_ENELEMTYPE.EN_ENELEMTYPE_RCWALL);

            Hi_RcTravelElement rcTravel = new Hi_RcTravelElement(m_tDoc.commandData);
            List<Autodesk.Revit.DB.Element> lstElement = rcTravel.ReturnExistElement(m_tDoc.uiDoc.ActiveView);

            Transaction trans = Hi_TSystem.TransStart(m_tDoc.Doc, "NORRATROTrans");

            Hi_TextStyle textStyle = m_mPd.GetTextStyle("墙厚");
            Hi_TDwTextType dwType = new Hi_TDwTextType(m_tDoc.Doc, "墙厚度标注");
            dwType.CreateTextType();
            dwType.SetFont(textStyle.strFont);
            dwType.SetSize(textStyle.fTextHt);
            dwType.SetWidthScale(textStyle.fWidthRt);
            dwType.SetOffsetSheet(0);

            bool bOver = false;

            foreach (var element in lstElement)
            {
                if (element.Category.Id != m_tDoc.Doc.Settings.Categories[BuiltInCategory.OST_Walls].Id)
                {
                    continue;
                }
                Wall wall = element as Wall;
                if (wall == null)
                {
                    continue;
                }
                Hi_RcWall rcWall = new Hi_RcWall(m_tDoc.commandData,wall);

                //获取墙厚
                double dThick = rcWall.Type.Thick;

                //墙线
                Mi_Curve c = rcWall.Curve.Copy();
                c.ZtoZore();
                c.AdjustTerminal(true);
                Mi_XYZ dirP = c.DirectionMiddle();
                dirP.Normalize();
                // Unlike beams, the offset is the full thickness with no eccentricity term. A
                // thickness of 0.66 moves the point 0.66 along the normalized direction.
                Mi_XYZ pInsert = c.PointAt(0.5, 0).Ecc(dThick * dirP.X, dThick * dirP.Y, 0);

                // Walls are matched by wall type id rather than family id, and an unmatched wall
                // sets bOver.
                PiSection section = m_piPara.ReturnMatchPara(wall.WallType.Id.IntegerValue);
                if (section == null)
                {
                    bOver = true;
                    continue;
                }
                List<string> lstPara = section.GetLenParaName();
                string strDim = "h = ";
                for(int i = 0; i < lstPara.Count; i++)
                {
                    double dValue = Convert.ToDouble(lstPara[0]);
                    int nDim = (int)Math.Round(dValue);
                    strDim += nDim.ToString();
                }

                //墙夹角
                double adAngle = (double)c.DirectionAt(0.5) + Math.PI;

                Hi_TDwText cTextNote = new Hi_TDwText(m_tDoc.Doc, m_tDoc.uiDoc.ActiveView, pInsert, strDim, adAngle, 1, 3.5);
                TextNoteType textType = Hi_TFamily.FindTextNoteTpye(m_tDoc.Doc, dwType.ReturnTextType().Name);
                cTextNote.SetTextNoteType(textType);
                cTextNote.CreateTextNote();
            }

            if (bOver)
            {
                MessageBox.Show("模型中存在未标注的截面，如需标注请检查项目匹配信息");
            }
            Hi_TSystem.TransEnd(trans);
        }

        //插入柱图
        public void MarkColumn()
        {
            if (!CheckView())
            {
                return;
            }

            // Clears earlier column notes before placement, outside this method's transaction.
            DeleteMark(EN_ENELEMTYPE.EN_ENELEMTYPE_RCCOLUMN);

            Hi_RcTravelElement rcTravel = new Hi_RcTravelElement(m_tDoc.commandData);
            List<Autodesk.Revit.DB.Element> lstElement = rcTravel.ReturnExistElement(m_tDoc.uiDoc.ActiveView);

            Transaction trans = Hi_TSystem.TransStart(m_tDoc.Doc, "NORRATROTrans");

            Hi_TextStyle textStyle = m_mPd.GetTextStyle("柱截面");
            Hi_TDwTextType dwType = new Hi_TDwTextType(m_tDoc.Doc, "柱截面标注");
            dwType.CreateTextType();
            dwType.SetFont(textStyle.strFont);
            dwType.SetSize(textStyle.fTextHt);
            dwType.SetWidthScale(textStyle.fWidthRt);
            dwType.SetOffsetSheet(0);

            bool bOver = false;

            foreach (var element in lstElement)
            {
                if (element.Category.Id != m_tDoc.Doc.Settings.Categories[BuiltInCategory.OST_StructuralColumns].Id)
                {
                    continue;
                }
                FamilyInstance column = element as FamilyInstance;
                if(column == null)
                {
                    continue;
                }
                Hi_RcColumn rcCol = new Hi_RcColumn(m_tDoc.commandData,column);
                // Columns with no location point are skipped without setting bOver, so they raise
                // no warning.
                if(rcCol.Point == null)
                {
                    continue;
                }
                // The widths come from the instance geometry; entries 1 and 3 drive the text
                // offset below.
                List<double> adWidth = Hi_TGeo.ReturnColumnWidthByGeo(rcCol.Instance);

                Mi_XYZ pInsert = rcCol.Point.Copy();
                // Z is set to 0 so the note point sits in the plan plane whatever the column's
                // height.
                pInsert.SetZ(0);

                // Columns are matched by family id, like beams.
                PiSection section = m_piPara.ReturnMatchPara(column.Symbol.Family.Id.IntegerValue);
                if (section == null)
                {
                    bOver = true;
                    continue;
                }
                List<string> lstPara = section.GetLenParaName();
                string strDim = "";
                for (int i = 0; i < lstPara.Count; i++)
                {
                    // Uses the same feet-to-millimetre rounding as beams; for example, 1.9685 ft
                    // gives 600, producing "600X600".
                    int nDim = (int)Math.Round(Hi_TPara.GetParaValue<double>(column.Symbol, lstPara[i]) * 304.8);
                    strDim += nDim.ToString();
                    if (i != lstPara.Count - 1)
                    {
                        strDim += "X";
                    }
                }

                //标注偏移
                double dLeft = Math.Abs(adWidth[3]) + strDim.Length * textStyle.fWidthRt * textStyle.fTextHt * 50;
                double dDown = Math.Abs(adWidth[1]) * -1;
                Mi_XYZ pOffset = pInsert.Ecc(dLeft, dDown, 0);

                // The text follows the column's own rotation, with no π added.
                double adAngle = rcCol.Rotate;

                Hi_TDwText cTextNote = new Hi_TDwText(m_tDoc.Doc, m_tDoc.uiDoc.ActiveView, pOffset, strDim, adAngle, 1, 3.5);
                TextNoteType textType = Hi_TFamily.FindTextNoteTpye(m_tDoc.Doc, dwType.ReturnTextType().Name);
                cTextNote.SetTextNoteType(textType);
                cTextNote.CreateTextNote();
            }

            if (bOver)
            {
                MessageBox.Show("模型中存在未标注的截面，如需标注请检查项目匹配信息");
            }
            Hi_TSystem.TransEnd(trans);
        }

        //插入板图
        public void MarkSlab(int nType = 0, int nThick = -1)
        {
            if (!CheckView())
            {
                return;
            }

            // Clears earlier floor notes before the transaction below opens.
            DeleteMark(EN_ENELEMTYPE.EN_ENELEMTYPE_RCFLOOR);

            Hi_RcTravelElement rcTravel = new Hi_RcTravelElement(m_tDoc.commandData);
            List<Autodesk.Revit.DB.Element> lstElement = rcTravel.ReturnExistElement(m_tDoc.uiDoc.ActiveView);

            Transaction trans = Hi_TSystem.TransStart(m_tDoc.Doc, "NORRATROTrans");

            Hi_TextStyle textStyle = m_mPd.GetTextStyle("板厚");
            Hi_TDwTextType dwType = new Hi_TDwTextType(m_tDoc.Doc, "楼板信息标注");
            dwType.CreateTextType();
            dwType.SetFont(textStyle.strFont);
            dwType.SetSize(textStyle.fTextHt);
            dwType.SetWidthScale(textStyle.fWidthRt);
            dwType.SetOffsetSheet(0);

            bool bOver = false;

            foreach (var element in lstElement)
            {
                if (element.Category.Id != m_tDoc.Doc.Settings.Categories[BuiltInCategory.OST_Floors].Id)
                {
                    continue;
                }
                Floor floor = element as Floor;
                if(floor == null)
                {
                    continue;
                }
                Hi_RcFloor rcFloor = new Hi_RcFloor(m_tDoc.commandData,floor);

                double dThick = rcFloor.Type.Thick;
                // Floors with no plan boundary are skipped. Otherwise the label sits at the bary
                // center of the first boundary, so each floor gets one note.
                if (rcFloor.BoundaryPlan().Count < 1)
                {
                    continue;
                }

                Mi_XYZ pInsert = rcFloor.BoundaryPlan()[0].BaryCenter();

                string strDim = "";

                // nType 0 labels from the matched section with a "t = " prefix. nType 1 labels the
                // vertical offset from EccZ.
                if(nType == 0)
                {
                    PiSection section = m_piPara.ReturnMatchPara(floor.FloorType.Id.IntegerValue);
                    if(section == null)
                    {
                        bOver = true;
                        continue;
                    }
                    List<string> lstPara = section.GetLenParaName();
                    strDim += "t = ";
                    int nDim = 0;
                    for (int i = 0; i < lstPara.Count; i++)
                    {
                        double dValue = Convert.ToDouble(lstPara[0]);
                        nDim = (int)Math.Round(dValue);
                        strDim += nDim.ToString();
                    }

                    // When nThick is given, a floor whose value equals it gets no note and raises
                    // no warning. For example, nThick 120 leaves floors at 120 unlabelled.
                    if(nThick != -1 && nThick == nDim)
                    {
                        continue;
                    }
                }
                else if(nType == 1)
                {
                    // Offsets under 1.0 in size get no note. EccZ -50 gives the text "50", EccZ 30
                    // gives "-30", and EccZ 0.6 is skipped.
                    if(Math.Abs(rcFloor.EccZ) < 1.0)
                    {
                        continue;
                    }
                    strDim += ((int)Math.Round(rcFloor.EccZ * -1)).ToString();
                }

                // Floor labels are always placed horizontally.
                double adAngle = 0;

                Hi_TDwText cTextNote = new Hi_TDwText(m_tDoc.Doc, m_tDoc.uiDoc.ActiveView, pInsert, strDim, adAngle, 1, 3.5);
                TextNoteType textType = Hi_TFamily.FindTextNoteTpye(m_tDoc.Doc, dwType.ReturnTextType().Name);
                cTextNote.SetTextNoteType(textType);
                cTextNote.CreateTextNote();
            }

            if (bOver)
            {
                // One warning covers every floor skipped for lack of a matched section.
                MessageBox.Show("模型中存在未标注的截面，如需标注请检查项目匹配信息");
            }
            Hi_TSystem.TransEnd(trans);
        }
    }
}
