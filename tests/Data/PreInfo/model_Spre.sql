-- A hand-made pre-processing file: sqlite3 model_Spre.ydb < model_Spre.sql
CREATE TABLE SpreBeam (FloorNo INTEGER, MdlNo INTEGER, BeamConcreteGrade TEXT, BeamGangDuCoef REAL,
    BeamRestLeft INTEGER, BeamRestRight INTEGER, BeamIsTiaofu INTEGER);
INSERT INTO SpreBeam VALUES (1, 2, 'C30', 0.856, 1, 3, 1);
INSERT INTO SpreBeam VALUES (2, 2, 'C35', 1.0, 0, 0, 0);
CREATE TABLE SpreColumn (FloorNo INTEGER, MdlNo INTEGER, ColumnConcreteGrade TEXT, ColumnLX REAL, ColumnCLY REAL);
INSERT INTO SpreColumn VALUES (1, 2, 'C40', 1.25, 4.5);
CREATE TABLE SpreWallBeam (FloorNo INTEGER, MdlNo INTEGER, WallBeamStlType INTEGER);
INSERT INTO SpreWallBeam VALUES (1, 1, 2);
CREATE TABLE SpreWallColumn (FloorNo INTEGER, MdlNo INTEGER, Part INTEGER, IsEDUAL INTEGER, WallColumnPerformType INTEGER);
INSERT INTO SpreWallColumn VALUES (1, 1, 1, 1, -2);
INSERT INTO SpreWallColumn VALUES (1, 1, 2, 0, 3);
CREATE TABLE SpreTower (FloorNo INTEGER, SlabConcreteGrade INTEGER);
INSERT INTO SpreTower VALUES (1, 30);
INSERT INTO SpreTower VALUES (2, 35);
