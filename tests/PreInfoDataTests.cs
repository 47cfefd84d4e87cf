using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using RevitData;
using RevitTool;
using Xunit;

namespace Tests
{
    public class PreInfoDataTests
    {
        // The structural project of a new model, with the hand-made pre-processing file beside it
        // when bSpre; the readers find the project through Hi_LoadNORRATROFile.
        private static void Project(bool bSpre)
        {
            string ydb = Hi_TFilePath.ReturnNorratroPath(TestModel.NewModelPath());
            Hi_LoadNORRATROFile.strCurPrjName = ydb;
            if (!bSpre)
            {
                return;
            }

            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + ydb.Replace(".ydb", "_Spre.ydb")))
            {
                conn.Open();
                using (SQLiteCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = File.ReadAllText(TestModel.Data("PreInfo/model_Spre.sql"));
                    cmd.ExecuteNonQuery();
                }
            }
        }

        [Fact]
        public void AMemberIsFoundByItsModelNumberOnItsOwnFloor()
        {
            Project(true);
            Hi_LoadSpre flr1 = Hi_LoadSpre.LoadSpre(1, Hi_LoadSpre.EN_SPREINFOTYPE.PERA_NONE);
            Assert.True(flr1.ReturnSpreBeamInfoByMdlNo(2, out Hi_SpreBeamInfo beam));
            Assert.Equal("C30", beam.BeamConcreteGrade());
            Assert.Equal(0.856, beam.BeamGangDuCoef());
            beam.BeamRest(out int nLeft, out int nRight);
            Assert.Equal(new[] { 1, 3 }, new[] { nLeft, nRight });
            Assert.False(flr1.ReturnSpreBeamInfoByMdlNo(1, out beam));
            Assert.True(Hi_LoadSpre.LoadSpre(2, Hi_LoadSpre.EN_SPREINFOTYPE.PERA_NONE).ReturnSpreBeamInfoByMdlNo(2, out beam));
            Assert.Equal("C35", beam.BeamConcreteGrade());
            Assert.False(Hi_LoadSpre.LoadSpre(3, Hi_LoadSpre.EN_SPREINFOTYPE.PERA_NONE).ReturnSpreBeamInfoByMdlNo(2, out beam));
        }

        [Fact]
        public void TheTypeReadsOnlyItsKindsAndWallColumnsFillTheirSlots()
        {
            Project(true);
            Hi_LoadSpre col = Hi_LoadSpre.LoadSpre(1, Hi_LoadSpre.EN_SPREINFOTYPE.PERA_COLUMN_ONLY);
            Assert.False(col.ReturnSpreBeamInfoByMdlNo(2, out Hi_SpreBeamInfo beam));
            Assert.True(col.ReturnSpreColumnInfoByMdlNo(2, out Hi_SpreColumnInfo column));
            column.ColumnCL(out float lx, out float ly, out float qx, out float qy, out float clx, out float cly);
            Assert.Equal(new[] { 1.25f, 4.5f }, new[] { lx, cly });
            Assert.False(col.ReturnSpreWBInfoByMdlNo(1, out Hi_SpreWallBeamInfo wb));
            // The file has no SpreBrace table: no braces.
            Assert.False(Hi_LoadSpre.LoadSpre(1, Hi_LoadSpre.EN_SPREINFOTYPE.PERA_BRACE).ReturnSpreBraceInfoByMdlNo(1, out Hi_SpreBraceInfo brace));

            Hi_LoadSpre wall = Hi_LoadSpre.LoadSpre(1, Hi_LoadSpre.EN_SPREINFOTYPE.PERA_WALL);
            Assert.False(wall.ReturnSpreColumnInfoByMdlNo(2, out column));
            Assert.True(wall.ReturnSpreWBInfoByMdlNo(1, out wb));
            Assert.Equal(2, wb.WallBeamStlType());
            Assert.True(wall.ReturnSpreWCInfoByMdlNo(1, out List<Hi_SpreWallColumnInfo> wcs));
            Assert.Equal(3, wcs.Count);
            Assert.Null(wcs[0]);
            Assert.Equal(new[] { 1, 0 }, new[] { wcs[1].IsEDUAL(), wcs[2].IsEDUAL() });
            Assert.Equal(-2, wcs[1].WallColumnPerformType());
            Assert.False(wall.ReturnSpreWCInfoByMdlNo(2, out wcs));
        }

        [Fact]
        public void TheTowerGivesEachFloorItsSlabGradeByZeroBasedIndex()
        {
            Project(true);
            Hi_SpreTowerInfo tower = Hi_SpreTowerInfo.LoadSpreTowerInfo();
            tower.LoadFloorInfo(1);
            Assert.Equal(35, tower.SlabConcreteGrade());
            tower.LoadFloorInfo(0);
            Assert.Equal(30, tower.SlabConcreteGrade());
            tower.LoadFloorInfo(5);
            Assert.Equal(0, tower.SlabConcreteGrade());
        }

        [Fact]
        public void WithoutAPreProcessingFileNothingIsFound()
        {
            Project(false);
            Hi_LoadSpre spre = Hi_LoadSpre.LoadSpre(1, Hi_LoadSpre.EN_SPREINFOTYPE.PERA_NONE);
            Assert.False(spre.ReturnSpreBeamInfoByMdlNo(2, out Hi_SpreBeamInfo beam));
            Assert.False(spre.ReturnSpreWCInfoByMdlNo(1, out List<Hi_SpreWallColumnInfo> wcs));
            Hi_SpreTowerInfo tower = Hi_SpreTowerInfo.LoadSpreTowerInfo();
            tower.LoadFloorInfo(0);
            Assert.Equal(0, tower.SlabConcreteGrade());
        }

        [Fact]
        public void RebarGradeCodesBecomeLetters()
        {
            string strText = "4%%13216+%%1308@100";
            Hi_TString.SwitchRebarGradeTextLtABCD(ref strText);
            Assert.Equal("4C16+A8@100", strText);
        }
    }
}
