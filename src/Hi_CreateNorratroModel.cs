/*
 * Turns element data taken from a Revit-style model into structural CAD data: floors, member
 * section definitions, and a grid of axis lines with their intersection points. CreateGridInfo
 * does most of the work. It builds a padded rectangle around each column and collects beam and
 * wall lines with their widths. It snaps those lines to the model's axes, extends them to meet
 * each other and the columns, and merges collinear or nearly parallel lines into single grid
 * lines. It then trims those lines at their crossings and collects grid points. The result is
 * either drawn directly as CAD grids and points, or handed to Hi_CreateAxisSystem and appended to
 * the Hi_DbModelData lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using RevitData;
using RevitElment;
using RevitGeo;

namespace RevitModel
{
   public class Hi_CreateNorratroModel
   {
       /// <summary>
       /// Source of the elements read by CreateGridInfo: columns, beams, walls, axes, the selection
       /// flags m_selElem and the command used to read section parameters.
       /// </summary>
       private Hi_OpereExtModel m_Opera;

       private Hi_CadProject m_cadPrj = new Hi_CadProject();

       /// <summary>
       /// Only stores the reference. CreateGridInfo dereferences it right away, so a null argument
       /// fails there and not here.
       /// </summary>
       public Hi_CreateNorratroModel(Hi_OpereExtModel op)
       {  
           m_Opera = op;
       }

       /// <summary>
       /// 创建CAD模型
       /// </summary>
       public void CreateNorratroModel()
       {
       }

       /// <summary>
       /// 创建楼层信息
       /// </summary>
       /// <param name="dm"></param>
       private void CreateFlrInfo(Hi_DbModelData dm)
       {
           // Natural floors are numbered from 1 in the order of dm.m_Floor. Each floor also
           // creates one standard floor from its height.
           int index = 1;
           //插入楼层信息
           foreach (Mdl_Floor var in dm.m_Floor)
           {

               //创建标准层
               Hi_CadStdFloor.Create(var.Height);
               //创建自然层
               Hi_CadNaturlFloor.Create(index, var.Height, var.LevelB, var.Name);
               index++;
           }
           
       
       }
       /// <summary>
       /// 创建杆系截面
       /// </summary>
       /// <param name="dm"></param>
       private void CreateSectionInfo(Hi_DbModelData dm)
       {
           // Three passes share one loop: k = 0 beams, 1 columns, 2 braces. The same k picks both
           // the source list and the Add*Def method, so the two if-chains must stay in step.
           List<Mdl_Section> sectList = null;
           for (int k = 0; k < 3; k++)
           {
               //对截面类别进行转换
               if (k == 0)
               {
                   // ConvertAll with an identity lambda returns a new List<Mdl_Section> holding
                   // the beam sections, so one loop body can handle all three section types.
                   sectList = dm.m_BeamSect.ConvertAll<Mdl_Section>(e => e);
               }
               else if (k == 1)
               {
                   sectList = dm.m_ColSect.ConvertAll<Mdl_Section>(e => e);
               }
               else if (k == 2)
               {
                   sectList = dm.m_BraceSect.ConvertAll<Mdl_Section>(e => e);
               }
           
               int[] val;
               foreach (Mdl_Section var in sectList)
               {
                   //截面值
                   val = new int[13];
                   // ShapeVal is a comma-separated list of integers. Any entry that
                   // Convert.ToInt32 cannot parse throws a FormatException and stops the whole
                   // import. The string needs at least three entries so that array[arrayLength -
                   // 3] exists.
                   string[] array = var.ShapeVal.Split(',');
                   int arrayLength = array.Length;
                   // Entry 0 goes straight to slot 0.
                   val[0] = Convert.ToInt32(array[0]);
               
                   // Slot 8 always takes the third-from-last entry, and the last two entries are
                   // never read. With 12 entries, val[8] = array[9].
                   val[8] = Convert.ToInt32(array[arrayLength - 3]);
                   // Slots 1 to 7 copy entries 1 to 7. Slot 8 is skipped because it was filled
                   // above, and later slots read one entry further along. With 12 entries, i runs
                   // 1..8, so only slots 1 to 8 get values and the rest stay 0. More than 16
                   // entries would index past the 13-slot array.
                   for (int i = 1; i < arrayLength - 3; i++)
                   {
                       int j = i;
                       if (j == 8)
                       {
                           continue;
                       }
                       else
                       { 
                            
                           //替换数据
                           if (j > 8)
                           {
                               // For slots after 8, the source index moves up by one (val[9] reads
                               // array[10]).
                               j = i + 1;
                           }
                           val[i] = Convert.ToInt32(array[j]);
                       }
                   
                   }
               
              
                   //截面名称
                   Hi_CadElementDef elemDef = new Hi_CadElementDef("", val);
                   // Definitions get an empty name and go to the static Hi_CadProject lists, not
                   // to the m_cadPrj instance.
                   if (k == 0)
                   {
                       Hi_CadProject.AddBeamDef(elemDef);
                   }
                   else if(k == 1)
                   {
                       Hi_CadProject.AddColumnDef(elemDef);
                   }
                   else if (k == 2)
                   {
                       Hi_CadProject.AddBraceDef(elemDef);
                   }
               }
            
           }
           
        

          
       }

       /// <summary>
       /// 计算柱边界
       /// </summary>
       /// <param name="rcCol"></param>
       /// <param name="colArea"></param>
       /// <param name="colPt"></param>
       public void CalcColumnBoundingBox(Hi_PiParameter piPara,Hi_RcColumn rcCol, ref Mi_Area colArea, ref Mi_XYZ colPt)
       {

           //获取该柱族的所有类型
           PiSection piSec = piPara.ReturnMatchPara(rcCol.Symbol.Family.family.Id.IntegerValue);
           // The section is looked up by the column family's integer Id. GetSectionBandH then
           // fills the full section width (B) and height (H) for this symbol.
           double width = 0.0, height = 0.0;
           piSec.GetSectionBandH(rcCol.Symbol.Symbol, ref width, ref height);

           //点
           colPt = rcCol.Point.Copy();
           //计算半高
           height *= 0.5;
           // Half sizes are taken so the rectangle can be laid out from the column's insertion
           // point.
           width *= 0.5;

           // The rectangle is padded by 50 on every side and flattened to Z = 0. For a 400 x 600
           // section the corners sit at ±250 in X and ±350 in Y from the column point.
           Mi_XYZ pt_Min = colPt + new Mi_XYZ(-width - 50, -height - 50, 0);
           pt_Min.SetZ(0);

           Mi_XYZ pt1 = colPt + new Mi_XYZ(-width - 50, height + 50, 0);
           pt1.SetZ(0);

           Mi_XYZ pt_Max = colPt + new Mi_XYZ(width + 50, height + 50, 0);
           pt_Max.SetZ(0);

           Mi_XYZ pt3 = colPt + new Mi_XYZ(width + 50, -height - 50, 0);
           pt3.SetZ(0);

           List<Mi_Curve> curveList = new List<Mi_Curve>();
           // The four lines form a closed loop pt_Min → pt1 → pt_Max → pt3 → pt_Min, which Mi_Area
           // uses as its boundary.
           curveList.Add((Mi_Curve)new Mi_Line(pt_Min, pt1));
           curveList.Add((Mi_Curve)new Mi_Line(pt1, pt_Max));
           curveList.Add((Mi_Curve)new Mi_Line(pt_Max, pt3));
           curveList.Add((Mi_Curve)new Mi_Line(pt3, pt_Min));
           //生成区域
           colArea = new Mi_Area(curveList);
         
           //考虑旋转角度
           Mi_Angle angle = rcCol.Rotate;
           // Rotation is applied only when the angle's magnitude exceeds 1e-6. The rectangle is
           // turned about the column point by rcCol.Rotate.
           angle.UniAngle2();
           //如果角度不为0
           if(Math.Abs(angle) > 0.000001)
           { 
               colArea.RotateBy(colPt,rcCol.Rotate);
           }
       
       }
       /// <summary>
       /// 生成待插入轴网的信息
       /// </summary>
       /// <param name="nFlag"></param>
       public void CreateGridInfo(Hi_DbModelData dm,Mdl_Floor dFlr, int nFlag = 0)
       {
           //声明变量
           #region
           List<Mi_Area> colReg = new List<Mi_Area>();
           // colReg and colPt are parallel lists: index k holds the padded outline and the
           // insertion point of the k-th column.
           List<Mi_XYZ> colPt = new List<Mi_XYZ>();

           //声明杆件信息
           List<double> frmWidth = new List<double>();
           // frmWidth[k] is the section width or wall thickness for kfCurve[k]. Every later step
           // that adds a line to calcKf or kfCurve also adds a width, which keeps the indices
           // aligned.
           List<Mi_Curve> kfCurve = new List<Mi_Curve>();
           #endregion

           //读取截面参数
           Hi_PiParameter pi = new Hi_PiParameter(m_Opera.m_Cmd);
           // Section parameters are read once here and shared by the column and beam lookups
           // below.
           pi.ReadMatchPara();

           //生成柱边界
           #region
           foreach(Hi_RcColumn var in m_Opera.rcColumn)
           {
               //计算柱边界
               Mi_Area colArea = new Mi_Area();
               Mi_XYZ colP = new Mi_XYZ();
               // The outline and insertion point come back through ref parameters and are stored
               // at the same index.
               CalcColumnBoundingBox(pi, var, ref colArea, ref colP);
               //添加数据
               colReg.Add(colArea);
               colPt.Add(colP);
           }
           #endregion

           //将梁墙编号添加
           #region
           {
               //梁编号添加
               List<Hi_RcFraming> framingList = new List<Hi_RcFraming>();
               // Ordinary beams come first, then the rcVkWaBeam list. Walls are added after both,
               // using their type thickness as the width.
               framingList.AddRange(m_Opera.rcBeam);
               framingList.AddRange(m_Opera.rcVkWaBeam);
               //迭代不同杆件
               foreach (Hi_RcFraming var in framingList)
               {
                   //查找对应截面
                   PiSection piSec = pi.ReturnMatchPara(var.Symbol.Family.family.Id.IntegerValue);
                   double width = 0.0, height = 0.0;
                   //获取截面信息
                   piSec.GetSectionBandH(var.Symbol.Symbol, ref width, ref height);
                   frmWidth.Add(width);
                   kfCurve.Add(var.Curve);
               }

               //墙编号添加
               foreach (Hi_RcWall var in m_Opera.rcWall)
               {
                   // A wall's thickness plays the same role as a beam's section width in the
                   // snapping and merging tolerances below.
                   double thick = var.Type.Thick;
                   frmWidth.Add(thick);
                   kfCurve.Add(var.Curve);
               }
           }
           #endregion

           //定位轴线列表
           List<Mi_Curve> axCurveList = new List<Mi_Curve>();
           // The model's axis lines are used only as snap targets for member lines, and only when
           // m_selElem[0] is set.
           foreach (Hi_RcAxis var in m_Opera.rcAxis)
           {
               axCurveList.Add(var.Curve);
           }

           // calcKf gets exactly one line per kfCurve entry, so index k still pairs with
           // frmWidth[k].
           List<Mi_Curve> calcKf = new List<Mi_Curve>();
           #region 计算杆件的定位轴线
           //判断是否以线为准
           for (int k = 0; k < kfCurve.Count; k++) 
           {
               Mi_Curve kfCur = null;
               // When m_selElem[0] is false, members keep their own centre lines. Otherwise each
               // one tries to snap onto a parallel axis.
               if (!m_Opera.m_selElem[0])
               {
                   //添加数据
                   calcKf.Add(kfCurve[k].Copy());
               }
               else
               {
                   foreach (Mi_Curve var2 in axCurveList)
                   {
                       double offset = 0;
                       bool nRes = kfCurve[k].IsParallelTo(var2, Mi_Devi.ModelDefault(), ref offset);
                       // A member snaps to the first parallel axis whose offset is within its
                       // width. For a 300-wide beam, an axis 120 away is taken and one 350 away is
                       // not.
                       if (nRes && Math.Abs(offset) <= frmWidth[k])
                       {
                           kfCur = kfCurve[k].OffsetBy(offset);
                           break;
                       }
                   }

                   // If no axis matched, the member keeps its own line and AdjustTerminal(true) is
                   // applied to that copy.
                   if (kfCur == null)
                   {
                       kfCur = kfCurve[k].Copy();
                       kfCur.AdjustTerminal(true); 
                   }

                   calcKf.Add(kfCur);
               }
              
           }
           #endregion

           #region 杆件相交调整
           //创建杆件之间的交点
           for (int k = 0; k < calcKf.Count; k++)
           {
               // Each member is compared with every other member. A member whose end is already
               // within 1.0 of another line is left as it is.
               Mi_Curve currCurve = calcKf[k];
               for (int i = 0; i < calcKf.Count; i++)
               {
                   if (i != k)
                   {
                       Mi_Curve perCurve = calcKf[i];
                       //计算距离
                       double dist = perCurve.DistanceTo(currCurve.EndPoint1);
                       if (dist < 1.0)
                       {
                           continue;
                       }
                       dist = perCurve.DistanceTo(currCurve.EndPoint2);
                       if (dist <1.0)
                       {
                           continue;
                       }
                       // The extension is tried only when both ends lie within the other member's
                       // width of it, that is, a short member sitting close to the other line.
                       if (perCurve.DistanceTo(currCurve.EndPoint1) <= frmWidth[i] && perCurve.DistanceTo(currCurve.EndPoint2) <= frmWidth[i])
                       {
                           bool res = perCurve.IsParallelTo(currCurve, Mi_Devi.ModelDefault());
                           if (!res)
                           {
                               Mi_XYZ pt1 = new Mi_XYZ(), pt2 = new Mi_XYZ();
                               int inRes = currCurve.IntersectWithCurve(perCurve, Mi_Devi.ModelDefault(), 0, ref pt1, ref pt2);
                               // Only a single intersection point (result 1) is used. A parameter
                               // below 0 moves the start point and above 1 moves the end point, so
                               // the line is only lengthened. A crossing inside the segment leaves
                               // it unchanged.
                               if (inRes == 1)
                               {
                                   double para = 0;
                                   bool ptOn = currCurve.PtOn(pt1, Mi_Devi.ModelDefault(), ref para);
                                   if (ptOn)
                                   {
                                       if (para < 0)
                                       {
                                           calcKf[k].EndPoint1 = pt1;
                                       }
                                       else if (para > 1)
                                       {
                                           calcKf[k].EndPoint2 = pt1;
                                       }
                                   }
                               }
                           }

                       }

                   }
               }
           }
           #endregion 

           #region 杆件交点搜索
           //杆件与柱轴线的关系
           for (int k = 0; k < colPt.Count; k++)
           {
               // For each column, this collects the members with an end inside its padded outline
               // (tolerance 50). It then pulls those ends to the column or to a shared
               // intersection.
               Mi_Area var = colReg[k];

              //找到对应的轴线集合
               List<int> rotParaList = new List<int>();
               for (int i = 0; i < calcKf.Count; i++)
               {
                   Mi_XYZ pt1 = calcKf[i].EndPoint1;
                   Mi_XYZ pt2 = calcKf[i].EndPoint2;

                   //判断位置
                   if (var.PtIn(pt1, 50) || var.PtIn(pt2, 50))
                   {
                       rotParaList.Add(i);
                   }
               }

               //调整杆件轴线
               Mi_XYZ pt_Column = colPt[k];
               //如果只存在一根轴线
               if (rotParaList.Count == 1)
               {
                   // With a single member, the column point is projected onto the member's line.
                   // The foot replaces the nearer end only when it falls outside the segment
                   // (para2 < 0 or > 1).
                   double para = 0, para2 = 0;
                   Mi_XYZ ptFoot = calcKf[rotParaList[0]].GetFoot(pt_Column, ref para, ref para2);
                   if (para2 < 0)
                   {
                       calcKf[rotParaList[0]].EndPoint1 = ptFoot;
                   }
                   else if (para2 > 1)
                   {
                       calcKf[rotParaList[0]].EndPoint2 = ptFoot;
                   }
               }
                   //如果存在两根轴线
               else if (rotParaList.Count >= 2)
               {
                   // flag1/flag2 are positions in rotParaList of a non-parallel pair. The inner
                   // break stops only the j loop, so later i values can overwrite an earlier pair.
                   // Both stay -1 only if every member is parallel.
                   int flag1 = -1, flag2 = -1;
                   for (int i = 0; i < rotParaList.Count - 1; i++)
                   {
                       Mi_Curve curve1 = calcKf[rotParaList[i]];
                       for (int j = i + 1; j < rotParaList.Count; j++)
                       {
                           Mi_Curve curve2 = calcKf[rotParaList[j]];
                           bool bRes = curve1.IsParallelTo(curve2, Mi_Devi.ModelDefault());
                           if (!bRes)
                           {
                               flag1 = i;
                               flag2 = j;
                               break;
                           }
                       }
                   }

                   //判断标志点
                   if (flag1 == -1 && flag2 == -1)
                   {
                       // When all members at the column are parallel, each is projected onto the
                       // column point separately, as in the single-member case.
                       for (int i = 0; i < rotParaList.Count; i++)
                       {
                           Mi_Curve curve1 = calcKf[rotParaList[i]];
                           double para = 0, para2 = 0;
                           Mi_XYZ ptFoot = curve1.GetFoot(pt_Column, ref para, ref para2);
                           if (para2 < 0)
                           {
                               calcKf[rotParaList[i]].EndPoint1 = ptFoot;
                           }
                           else if (para2 > 1)
                           {
                               calcKf[rotParaList[i]].EndPoint2 = ptFoot;
                           }
                       }
                   }
                   else
                   {
                       // The two crossing members are intersected. When they meet in one point,
                       // each is extended to it on the side where the point lies outside its
                       // segment.
                       Mi_Curve rotCurve1 = calcKf[rotParaList[flag1]];
                       Mi_Curve rotCurve2 = calcKf[rotParaList[flag2]];

                       Mi_XYZ rotPt1 = new Mi_XYZ(), rotPt2 = new Mi_XYZ();
                       int interRes = rotCurve1.IntersectWithCurve(rotCurve2, Mi_Devi.ModelDefault(), 0, ref rotPt1, ref rotPt2);
                       if (interRes == 1)
                       {
                           for (int i = 0; i < 2; i++)
                           {
                               Mi_Curve rotCurve = rotCurve1;
                               int rotFlag = flag1;
                               if (i == 1)
                               {
                                   rotCurve = rotCurve2;
                                   rotFlag = flag2;
                               }
                               double para = 0;
                               rotCurve.PtOn(rotPt1, Mi_Devi.ModelDefault(), ref para);
                               if (para < 0)
                               {
                                   calcKf[rotParaList[rotFlag]].EndPoint1 = rotPt1;
                               }
                               else if (para > 1)
                               {
                                   calcKf[rotParaList[rotFlag]].EndPoint2 = rotPt1;
                               }

                           }
                       }

                       //调整其他杆件的投影线
                       for (int i = 0; i < rotParaList.Count; i++)
                       {
                           // The pair members are skipped here because they were already extended
                           // above.
                           if (interRes == 1 && i != flag1 && i != flag2)
                           {
                               Mi_Curve rotCurve = calcKf[rotParaList[i]];
                               double para = 0, para2 = 0;
                               // The remaining members are projected onto the pair's intersection
                               // point; nothing is adjusted when the pair did not intersect.
                               Mi_XYZ ptFoot = rotCurve.GetFoot(rotPt1, ref para, ref para2);
                               if (para2 < 0)
                               {
                                   calcKf[rotParaList[i]].EndPoint1 = ptFoot;
                               }
                               else if (para2 > 1)
                               {
                                   calcKf[rotParaList[i]].EndPoint2 = ptFoot;
                               }
                               //判断是否需要添加
                               if (!rotCurve1.PtOn(ptFoot, Mi_Devi.Default()) && !rotCurve2.PtOn(ptFoot, Mi_Devi.Default()))
                               {
                                   // If the projected foot lies on neither member of the pair, a
                                   // connector from the foot to the intersection is added as a new
                                   // member. It gets the same width and is added to frmWidth,
                                   // calcKf and kfCurve so all three stay aligned. The loop over
                                   // rotParaList does not revisit it.
                                   Mi_Line rotLine = new Mi_Line(ptFoot, rotPt1);
                                   //数据添加
                                   frmWidth.Add(frmWidth[rotParaList[i]]);
                                   calcKf.Add(rotLine);
                                   kfCurve.Add(rotLine);
                               }
                           }

                       }
                   }
               }
            
           
           }
           #endregion

           #region 最终杆件轴线
           {
               // finalKfList[g] holds the member lines merged into grid line g, and finalKfRot[g]
               // the rounded offset of each from the group's first line (0 when collinear).
               List<List<Mi_Curve>> finalKfList = new List<List<Mi_Curve>>();

               List<List<int>> finalKfRot = new List<List<int>>();

               // Despite the name, this holds the largest full member width in each group. It is
               // used later as the snapping tolerance.
               List<double> finalKfColHalfWidth = new List<double>();
               //合并杆件
               {
                   // flgPara lists calcKf indices already placed in a group, so every member ends
                   // up in exactly one group.
                   List<int> flgPara = new List<int>();
                   for (int i = 0; i < calcKf.Count; i++)
                   {
                       if (!flgPara.Contains(i))
                       {
                           List<Mi_Curve> mergeKf = new List<Mi_Curve>();
                           List<int> mergeKfRot = new List<int>();
                           // The seed line is flattened to Z = 0 so the comparisons below are made
                           // in plan.
                           Mi_Curve currKf = calcKf[i].Copy();
                           currKf.ZtoZore();
                           mergeKf.Add(currKf);
                           mergeKfRot.Add(0);
                           double maxKfWidth = frmWidth[i];
                           // mergeFlag counts the members not merged in a pass. A pass that merges
                           // one member breaks early, so the count is short and another pass runs.
                           // The loop ends after a full pass merges nothing.
                           int mergeFlag;
                           do
                           {
                               mergeFlag = 0;
                               for (int j = 0; j < calcKf.Count; j++)
                               {
                                   // Members already grouped, and the seed itself, count as not
                                   // merged. Without this the pass could never reach calcKf.Count.
                                   if (flgPara.Contains(j))
                                   {
                                       ++mergeFlag;
                                       continue;
                                   }
                                   else if (j == i)
                                   {
                                       ++mergeFlag;
                                       continue;
                                   }
                                   else
                                   {
                                       Mi_Curve perrKf = calcKf[j].Copy();
                                       perrKf.ZtoZore();
                                       //判断是否一律
                                       if (perrKf.IsArc != currKf.IsArc)
                                       {
                                           // Arcs are merged only with arcs and straight lines
                                           // only with straight lines.
                                           ++mergeFlag;
                                           continue;
                                       }

                                       // A member that connects directly to the seed joins with
                                       // offset 0. The original line, not the flattened copy, is
                                       // stored.
                                       bool result = currKf.Connect3D(perrKf, Mi_Devi.ModelDefault());
                                       if (result)
                                       {
                                           flgPara.Add(j);
                                           mergeKf.Add(calcKf[j]);
                                           mergeKfRot.Add(0);
                                           if (frmWidth[j] > maxKfWidth)
                                           {
                                               maxKfWidth = frmWidth[j];
                                           }
                                           break;
                                       }
                                       double dist = 0;
                                       //当两者互相平行时，需要判断偏移量信息
                                       result = currKf.IsParallelTo(perrKf, Mi_Devi.ModelDefault(), ref dist);
                                       // A non-parallel member is rejected. A parallel one is
                                       // accepted only if its offset is at most half the sum of
                                       // the two widths. With widths 200 and 300 the limit is 250,
                                       // so an offset of 240 passes.
                                       if (!result)
                                       {
                                           ++mergeFlag;
                                       }
                                       else
                                       {
                                           //当截面的尺寸大于偏移量的一般时，偏移量超差
                                           if (Math.Abs(dist) > (frmWidth[j] + frmWidth[i]) * 0.5)
                                           {
                                               ++mergeFlag;
                                           }
                                           else
                                           {
                                               //计算偏移量
                                               perrKf = perrKf.OffsetBy(dist * -1);

                                               //指定偏移量
                                               Mi_Devi mergeDevi = new Mi_Devi((frmWidth[j] + frmWidth[i]) * 0.5, 0.01);
                                               //判断是否能够成功
                                               result = currKf.Connect3D(perrKf, mergeDevi,true);
                                               // The candidate is shifted by the negated offset so
                                               // it lies on the seed's line. It is then tested with
                                               // a tolerance equal to half the summed widths. On
                                               // success the offset, rounded to an integer, is
                                               // stored with it.
                                               if (result)
                                               {
                                                   flgPara.Add(j);
                                                   mergeKf.Add(calcKf[j]);
                                                   int rot = (int) Math.Round(dist);
                                                   mergeKfRot.Add(rot);
                                                   if (frmWidth[j] > maxKfWidth)
                                                   {
                                                       maxKfWidth = frmWidth[j];
                                                   }
                                                   break;
                                               }
                                               else
                                               {
                                                   ++mergeFlag;
                                               }
                                           }

                                       }
                                   }

                               }

                           } while (mergeFlag != calcKf.Count);
                           // The seed is marked only after its group is complete. The j == i check
                           // above keeps it out of its own group until then.
                           flgPara.Add(i);
                           finalKfList.Add(mergeKf);
                           finalKfRot.Add(mergeKfRot);
                           finalKfColHalfWidth.Add(maxKfWidth);
                           
                       }
                      
                   }

                   //调整次序
                   List<Mi_Curve> finalKf = new List<Mi_Curve>();
                   //获得平行的曲线
                   {
                       // mergeCurvePt[g] collects the feet of group g's other members on the
                       // group's final line. They are added later as grid points where no crossing
                       // already covers them.
                       List<List<Mi_XYZ>> mergeCurvePt = new List<List<Mi_XYZ>>();
                       //对所有的轴线调整
                       for (int i = 0; i < finalKfList.Count;i++ )
                       {
                           // The group's most common stored offset is chosen: values are grouped,
                           // ordered by count, and the first is taken. Ties go to the value seen
                           // first, so for {0, 0, 120} or {0, 120} the result is 0.
                           List<int> rotList = finalKfRot[i];
                           //将相同的位移整理起来
                           List<Mi_XYZ> mergePt = new List<Mi_XYZ>();
                           //每一道轴线中最大偏移量
                           int max = ((from number in rotList
                                       group number by number into g
                                       select new
                                       {
                                           number = g.Key,
                                           cnt = g.Count()

                                       }).OrderByDescending(num => num.cnt).Select(num => num.number)).First();
                           //注意偏移方向
                           max = -1 * max;

                           //获取第一个轴线
                           List<Mi_Curve> frmCurve = finalKfList[i];
                           //平移偏移
                           Mi_Curve rotCurve = frmCurve[0].Copy();
                           // The first member, with AdjustTerminal(true) applied to the copy, is
                           // moved by the negated common offset, so the grid line sits where most
                           // members of the group lie.
                           rotCurve.AdjustTerminal(true);
                           // OffsetBy returns the shifted curve. It is assigned back here because
                           // the unshifted copy is no longer needed.
                           rotCurve = rotCurve.OffsetBy(max);
                           //交点初始化
                           #region 添加交线
                           double rotP2 = 1.0;
                           // rotP1 and rotP2 start at the line's own ends (0 and 1) and only grow
                           // outward. The final line covers its own span plus every member end
                           // projected beyond it.
                           double rotP1 = 0;

                           for (int j = 1; j < frmCurve.Count; j++)
                           {
                               double para = 0;
                               double para2 = 0;
                               //前点分析
                               Mi_Curve otherCurve = frmCurve[j];
                               //获取投影点
                               Mi_XYZ ptFoot = rotCurve.GetFoot(otherCurve.EndPoint1, ref para, ref para2);
                               // Each end of every other member is projected. A parameter of -0.2
                               // widens the start and 1.5 widens the end, giving PartOf(-0.2,
                               // 1.5).
                               if (para2 < 0 && para2 < rotP1)
                               {
                                   //替换最小值
                                   rotP1 = para2;
                               }
                               else if (para2 > 1 && para2 > rotP2)
                               {
                                   rotP2 = para2;
                               }
                               //后点分析
                               ptFoot = rotCurve.GetFoot(otherCurve.EndPoint2, ref para, ref para2);
                               if (para2 < 0 && para2 < rotP1)
                               {
                                   //替换最小值
                                   rotP1 = para2;
                               }
                               else if (para2 > 1 && para2 > rotP2)
                               {
                                   rotP2 = para2;
                               }
                               //添加轴线
                               mergePt.Add(rotCurve.GetFoot(otherCurve.EndPoint1, ref para, ref para2));
                               // Both feet are stored for every member after the first. A group
                               // with a single member therefore adds no points here.
                               mergePt.Add(rotCurve.GetFoot(otherCurve.EndPoint2, ref para, ref para2));
                               
                           }
                           #endregion
                           
                           //创建偏移轴线
                           Mi_Curve refCurve = rotCurve.PartOf(rotP1, rotP2);
                           //去除相同点
                           List<Mi_XYZ> ptList =   Mi_GeoFun.FilterSamePoint(mergePt);

                           //数据添加
                           mergeCurvePt.Add(ptList);
                           // finalKf[g] and mergeCurvePt[g] share index g with
                           // finalKfColHalfWidth[g].
                           finalKf.Add(refCurve);
                       }


                       //调整掌参数
                       {
                           //collectTmp有序的曲线
                           List<Mi_Curve> collectTmp = new List<Mi_Curve>();
                           //从起点开始迭代
                           for (int i = 0; i < finalKf.Count; i++)
                           {
                               // Each grid line is trimmed against every non-parallel line it
                               // crosses. It is checked against the unmodified lines in finalKf,
                               // so the order of processing does not change the result.
                               Mi_Curve perCurve = finalKf[i].Copy();
                               for (int j = 0; j < finalKf.Count;j++)
                               {
                                   if (j != i)
                                   {
                                       Mi_Curve curve = finalKf[j].Copy();
                                       //判断是否可以相交
                                       bool isPar = perCurve.IsParallelTo(curve, Mi_Devi.ModelDefault());
                                       if (!isPar)
                                       {
                                           Mi_XYZ interPt1 = new Mi_XYZ();
                                           Mi_XYZ interPt2 = new Mi_XYZ();
                                           //求轴线交点
                                           int nInd = perCurve.IntersectWithCurve(curve, Mi_Devi.ModelDefault(), 0, ref interPt1, ref interPt2);
                                           // The tolerance is the other line's group width. The
                                           // crossing must lie within it of both lines, and the
                                           // intersection must have returned a single point.
                                           double widthSf = finalKfColHalfWidth[j];
                                           if (curve.DistanceTo(interPt1) <= widthSf && perCurve.DistanceTo(interPt1) <= widthSf && nInd == 1)
                                           {
                                               // Only an end lying within that width of the
                                               // crossing is moved onto it. Ends farther away keep
                                               // their length.
                                               if (interPt1.Equal2D(perCurve.EndPoint1, widthSf))
                                               {
                                                   perCurve.EndPoint1 = interPt1;
                                               }
                                               else if (interPt1.Equal2D(perCurve.EndPoint2, widthSf))
                                               {
                                                   perCurve.EndPoint2 = interPt2;
                                               }
                                           }
                                       }
                                   }
                               }
                               collectTmp.Add(perCurve);
                           }

                         {
                             // axisLength starts as the crossing points of the trimmed lines and
                             // becomes the full list of grid points created at the end.
                             List<Mi_XYZ> axisLength = Mi_GeoFun.CalcIntersectPt(collectTmp, true);

                             // first_mergeCurvePt is indexed in step with mergeCurvePt below, so
                             // it must hold one point list per line in collectTmp order.
                             List<List<Mi_XYZ>> first_mergeCurvePt = Mi_GeoFun.CalcIntersectPtExt(collectTmp, true);
                             //由于前面获取的是所有轴线交点，因此外轮廓边界点需要去除

                             //与平行线去平
                             for (int i = 0; i < first_mergeCurvePt.Count; i++)
                             {
                                 List<Mi_XYZ> fCurve1 = first_mergeCurvePt[i];
                                 List<Mi_XYZ> fCurve2 = mergeCurvePt[i];
                                 // The tolerance is the merged group width of this grid line.
                                 double dsfWidth = finalKfColHalfWidth[i];
                                 // A merged member's foot is added as a grid point only if no
                                 // crossing on the same line lies within the group width of it.
                                 // This avoids near-duplicate points.
                                 for (int j = 0; j < fCurve2.Count; j++)
                                 {
                                     Mi_XYZ ptCurve2 = fCurve2[j];
                                     bool bFind = false;
                                     for (int k = 0; k < fCurve1.Count; k++)
                                     {
                                         Mi_XYZ ptCurve1 = fCurve1[k];
                                         if (ptCurve1.Distance2D(ptCurve2) < dsfWidth)
                                         {
                                             bFind = true;
                                             break;
                                         }
                                     }
                                     if (!bFind)
                                     {
                                         //添加交点
                                         axisLength.Add(ptCurve2);
                                     }
                                 }
                             }

                             //调整轴线的长度，轴线的长度由包含在轴网的轴线，与柱面域的方案决定
                             //有墙，梁，与平行轴线决定的交点
                             for (int i = 0; i < colPt.Count; i++)
                             {
                                 // Column points are added only when m_selElem[2] or m_selElem[3]
                                 // is set. Otherwise the whole column loop is skipped.
                                 if (!m_Opera.m_selElem[2] && !m_Opera.m_selElem[3])
                                 {
                                     break;
                                 }

                                 //柱参数隐含在不需要
                                 Mi_XYZ pt_Column = colPt[i];
                                 // Nothing is added for a column that already has a grid point
                                 // inside its padded outline (tolerance 50).
                                 Mi_Area col_Area = colReg[i];
                                 //获取其中任意一个点在区域内
                                 bool bParaFlag = false;
                                 foreach (Mi_XYZ var in axisLength)
                                 {
                                     //迭代所有的交点集合
                                     if (col_Area.PtIn(var, 50))
                                     {
                                         bParaFlag = true;
                                         break;
                                     }
                                 }
                                 //如果存在则不进行
                                 if (!bParaFlag)
                                 {
                                     bParaFlag = false;
                                     for (int k2 = 0; k2 < collectTmp.Count; k2++)
                                     {
                                         Mi_Curve perrcurve = collectTmp[k2];
                                         double para = 0, para2 = 0;
                                         // Otherwise the column point is projected onto every grid
                                         // line. Each foot that lands inside the outline and
                                         // strictly within the line's span becomes a grid point,
                                         // so one column can add several.
                                         Mi_XYZ facePt = perrcurve.GetFoot(pt_Column, ref para, ref para2);
                                         //投影在柱下柱内
                                         if (col_Area.PtIn(facePt, 50) && para2 > 0 && para2 < 1)
                                         {
                                             axisLength.Add(facePt);
                                             bParaFlag = true;
                                         }
                                     }
                                     //如果未生成数据，直接添加柱中心
                                     if (!bParaFlag)
                                     {
                                         // If no line passes through the column, its insertion
                                         // point itself becomes a grid point.
                                         axisLength.Add(pt_Column);
                                     }
                                 }
                             }
                            // nFlag 0 (the default) draws the lines and points straight into the
                            // CAD model. Any other value builds axis data for the floor's standard
                            // floor instead.
                            if (nFlag == 0)
                            {
                                 //创建杆件线
                                 foreach (Mi_Curve var in collectTmp)
                                 {
                                     Hi_CadGrid.Create(var,false);
                                 }

                                 //创建交点
                                 foreach (Mi_XYZ var in axisLength)
                                 {
                                     Hi_CadPoint.Create(var.X, var.Y);
                                 }
                            }
                            else
                            {
                                // The axis system is built from the same trimmed lines and points.
                                // CreateAxisData must run before the Get calls read its results.
                                Hi_CreateAxisSystem gridSys =  new Hi_CreateAxisSystem(dFlr.StdFlrID);
                                gridSys.AddCurves(collectTmp);
                                gridSys.AddPoints(axisLength);
                                gridSys.CreateAxisData();

                                //添加数据
                                dm.m_Axis.AddRange(gridSys.GetAxis());
                                // The results are appended, not replacing what dm already holds,
                                // so calling this twice for the same floor adds the data twice.
                                dm.m_Grid.AddRange(gridSys.GetGrid());
                                dm.m_Joint.AddRange(gridSys.GetJoint());

                            }
                        }
                       }

                   }
               }
           }
           #endregion
       }
   }
}
