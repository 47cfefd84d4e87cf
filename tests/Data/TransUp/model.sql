-- A structural model database made by hand (sqlite3 model.ydb < model.sql): two storeys of 3000 on
-- two bays (6000 x 4800 each, axes A, B, 1, 2, 3). Storey 1: six columns, beams (one of a round
-- section, which the family library has no representative family for), a wall and a wall with a
-- 1000 x 2100 hole, a slab over bay 1 and a double-run stair in bay 2. Storey 2: four columns,
-- four beams, a brace, a slab over each bay, the one over bay 2 with an opening.
CREATE TABLE Mdl_ProjectPara (ID INTEGER, ParaVal TEXT);
CREATE TABLE Mdl_StdFlr (ID INTEGER, No INTEGER, Height INTEGER);
CREATE TABLE Mdl_StdFlrPara (nStdFlrID INTEGER, nKind INTEGER, dParas REAL);
CREATE TABLE Mdl_Floor (ID INTEGER, No INTEGER, Name TEXT, StdFlrID INTEGER, Height INTEGER, LevelB INTEGER);
CREATE TABLE Mdl_Joint (ID INTEGER, No INTEGER, StdFlrID INTEGER, X REAL, Y REAL, HDiff REAL);
CREATE TABLE Mdl_Axis (ID INTEGER, No INTEGER, StdFlrID INTEGER, Name TEXT, Jt1ID INTEGER, Jt2ID INTEGER);
CREATE TABLE Mdl_Grid (ID INTEGER, No INTEGER, Jt1ID INTEGER, Jt2ID INTEGER, StdFlrID INTEGER, AxisID INTEGER);
CREATE TABLE Mdl_ColSect (ID INTEGER, No INTEGER, Name TEXT, Kind INTEGER, Mat INTEGER, ShapeVal TEXT);
CREATE TABLE Mdl_BeamSect (ID INTEGER, No INTEGER, Name TEXT, Kind INTEGER, Mat INTEGER, ShapeVal TEXT);
CREATE TABLE Mdl_BraceSect (ID INTEGER, No INTEGER, Name TEXT, Kind INTEGER, Mat INTEGER, ShapeVal TEXT);
CREATE TABLE Mdl_WallSect (ID INTEGER, No INTEGER, Name TEXT, Kind INTEGER, Mat INTEGER, B INTEGER);
CREATE TABLE Mdl_WallHoleDef (ID INTEGER, No INTEGER, B INTEGER, H INTEGER);
CREATE TABLE Mdl_Slab (ID INTEGER, No INTEGER, StdFlrID INTEGER, GridsID TEXT, VertexX TEXT, VertexY TEXT, VertexZ TEXT, RoomIsHole INTEGER, cc INTEGER, Thickness INTEGER, Shape INTEGER);
CREATE TABLE Mdl_ColSeg (ID INTEGER, No INTEGER, JtID INTEGER, SectID INTEGER, StdFlrID INTEGER, HDiffB INTEGER, Rotation REAL, EccX INTEGER, EccY INTEGER);
CREATE TABLE Mdl_BeamSeg (ID INTEGER, No INTEGER, GridID INTEGER, SectID INTEGER, StdFlrID INTEGER, HDiff1 INTEGER, HDiff2 INTEGER, Ecc INTEGER, Rotation REAL);
CREATE TABLE Mdl_BraceSeg (ID INTEGER, No INTEGER, SectID INTEGER, StdFlrID INTEGER, Jt1ID INTEGER, Jt2ID INTEGER, HDiff1 INTEGER, HDiff2 INTEGER, Rotation REAL);
CREATE TABLE Mdl_WallSeg (ID INTEGER, No INTEGER, GridID INTEGER, SectID INTEGER, StdFlrID INTEGER, HDiffB INTEGER, HDiff1 INTEGER, HDiff2 INTEGER, Ecc INTEGER);
CREATE TABLE Mdl_WallHole (ID INTEGER, No INTEGER, SectID INTEGER, StdFlrID INTEGER, GridID INTEGER, HDiff REAL, Ecc INTEGER);
CREATE TABLE Mdl_SlabHole (ID INTEGER, No INTEGER, StdFlrID INTEGER, SlabID INTEGER, EccX INTEGER, EccY INTEGER, Rotation REAL);
CREATE TABLE Mdl_LoadSect (ID INTEGER, No INTEGER, ElementKind INTEGER, ShapeVal TEXT, strName TEXT);
CREATE TABLE Mdl_LoadSeg (ID INTEGER, No INTEGER, ElementID INTEGER, SectID INTEGER, Type INTEGER, strParas1 TEXT, nPtCnt INTEGER, stdFlrID INTEGER);
CREATE TABLE Mdl_StairDef (ID INTEGER, No INTEGER, Col2 INTEGER, Col3 INTEGER, Col4 INTEGER, Col6 INTEGER, Col7 INTEGER, Col8 INTEGER, Col9 INTEGER,
    Col21 INTEGER, Col22 INTEGER, Col26 INTEGER, Col29 INTEGER, Col30 INTEGER, Col34 INTEGER);
CREATE TABLE Mdl_StairSeg (ID INTEGER, No INTEGER, StdFlrID INTEGER, SectionID INTEGER, SlabID INTEGER, AntiClockwise INTEGER, StartNode INTEGER);

INSERT INTO Mdl_StdFlr VALUES (1, 1, 3000), (2, 2, 3000);
INSERT INTO Mdl_Floor VALUES (201, 1, '1F', 1, 3000, 0), (202, 2, '2F', 2, 3000, 3000);
INSERT INTO Mdl_Joint VALUES (11, 1, 1, 0, 0, 0), (12, 2, 1, 6000, 0, 0), (13, 3, 1, 12000, 0, 0),
    (14, 4, 1, 0, 4800, 0), (15, 5, 1, 6000, 4800, 0), (16, 6, 1, 12000, 4800, 0),
    (41, 1, 2, 0, 0, 0), (42, 2, 2, 6000, 0, 0), (43, 3, 2, 12000, 0, 0),
    (44, 4, 2, 0, 4800, 0), (45, 5, 2, 6000, 4800, 0), (46, 6, 2, 12000, 4800, 0);
INSERT INTO Mdl_Axis VALUES (21, 1, 1, 'A', 11, 13), (22, 2, 1, 'B', 14, 16), (23, 3, 1, '1', 11, 14), (24, 4, 1, '2', 12, 15), (25, 5, 1, '3', 13, 16),
    (51, 1, 2, 'A', 41, 43), (52, 2, 2, 'B', 44, 46), (53, 3, 2, '1', 41, 44), (54, 4, 2, '2', 42, 45), (55, 5, 2, '3', 43, 46);
INSERT INTO Mdl_Grid VALUES (31, 1, 11, 12, 1, 21), (32, 2, 12, 13, 1, 21), (33, 3, 14, 15, 1, 22), (34, 4, 15, 16, 1, 22),
    (35, 5, 11, 14, 1, 23), (36, 6, 12, 15, 1, 24), (37, 7, 13, 16, 1, 25),
    (61, 1, 41, 42, 2, 51), (62, 2, 42, 43, 2, 51), (63, 3, 44, 45, 2, 52), (64, 4, 45, 46, 2, 52),
    (65, 5, 41, 44, 2, 53), (66, 6, 42, 45, 2, 54), (67, 7, 43, 46, 2, 55);
INSERT INTO Mdl_ColSect VALUES (101, 1, 'C500', 1, 6, '1,500,500,6,101,');
INSERT INTO Mdl_BeamSect VALUES (102, 1, 'B250x500', 1, 6, '1,250,500,6,102,'), (105, 2, 'D300', 2, 6, '2,300,6,105,');
INSERT INTO Mdl_BraceSect VALUES (106, 1, 'BR200', 1, 6, '1,200,200,6,106,');
INSERT INTO Mdl_WallSect VALUES (103, 1, 'W200', 1, 6, 200);
INSERT INTO Mdl_WallHoleDef VALUES (104, 1, 1000, 2100);
INSERT INTO Mdl_ColSeg VALUES (111, 1, 11, 101, 1, 0, 0, 0, 0), (112, 2, 12, 101, 1, 0, 0, 0, 0), (113, 3, 13, 101, 1, 0, 0, 0, 0),
    (114, 4, 14, 101, 1, 0, 0, 0, 0), (115, 5, 15, 101, 1, 0, 0, 0, 0), (116, 6, 16, 101, 1, 0, 0, 0, 0),
    (141, 1, 41, 101, 2, 0, 0, 0, 0), (142, 2, 42, 101, 2, 0, 0, 0, 0), (144, 3, 44, 101, 2, 0, 0, 0, 0), (145, 4, 45, 101, 2, 0, 0, 0, 0);
INSERT INTO Mdl_BeamSeg VALUES (121, 1, 31, 102, 1, 0, 0, 0, 0), (122, 2, 32, 105, 1, 0, 0, 0, 0), (123, 3, 33, 102, 1, 0, 0, 0, 0),
    (125, 4, 35, 102, 1, 0, 0, 0, 0), (126, 5, 36, 102, 1, 0, 0, 0, 0), (127, 6, 37, 102, 1, 0, 0, 0, 0),
    (151, 1, 61, 102, 2, 0, 0, 0, 0), (153, 2, 63, 102, 2, 0, 0, 0, 0), (155, 3, 65, 102, 2, 0, 0, 0, 0), (156, 4, 66, 102, 2, 0, 0, 0, 0);
INSERT INTO Mdl_BraceSeg VALUES (161, 1, 106, 2, 42, 43, 0, 1, 0);
INSERT INTO Mdl_WallSeg VALUES (131, 1, 35, 103, 1, 0, 0, 0, 0), (133, 2, 33, 103, 1, 0, 0, 0, 0);
INSERT INTO Mdl_WallHole VALUES (401, 1, 104, 1, 33, 0, 2000);
INSERT INTO Mdl_Slab VALUES (301, 1, 1, '31,36,33,35,', '', '', '', 0, 0, 120, 0),
    (304, 2, 1, '32,37,34,36,', '6000,12000,12000,6000,', '0,0,4800,4800,', '0,0,0,0,', 0, 0, 0, 0),
    (302, 1, 2, '61,66,63,65,', '', '', '', 0, 0, 120, 0),
    (303, 2, 2, '62,67,64,66,', '', '', '', 0, 0, 120, 0);
INSERT INTO Mdl_SlabHole VALUES (501, 1, 2, 303, 0, 0, 0);
INSERT INTO Mdl_StairDef VALUES (601, 1, 20, 500, 1, 1500, 100, 200, 400, 1500, 80, 10, 1500, 80, 10);
INSERT INTO Mdl_StairSeg VALUES (602, 1, 1, 601, 304, 1, 1);
