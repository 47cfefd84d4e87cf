-- Pre-processing results (sqlite3 model_Spre.ydb < model_Spre.sql); MdlNo counts each floor's
-- members of a kind from 1 in the order of model.sql.
CREATE TABLE SpreBeam (FloorNo INTEGER, MdlNo INTEGER, BeamConcreteGrade TEXT, BeamGangDuCoef REAL, BeamRestLeft INTEGER, BeamIsLianLiang INTEGER);
INSERT INTO SpreBeam VALUES (1, 1, 'C30', 0.856, 1, 0), (1, 2, 'C40', 1, 0, 1), (2, 1, 'C35', 1, 3, 0);
CREATE TABLE SpreColumn (FloorNo INTEGER, MdlNo INTEGER, ColumnConcreteGrade TEXT, ColumnLX REAL, ColumnQX208 REAL, ColumnRestBottom INTEGER);
INSERT INTO SpreColumn VALUES (1, 1, 'C40', 1.25, 0.9, 1), (2, 1, 'C45', 1.1, 0.8, 0);
CREATE TABLE SpreBrace (FloorNo INTEGER, MdlNo INTEGER, BraceConcreteGrade TEXT, BraceRestTop INTEGER, IsKUANGZHIC INTEGER, IsZHUANHUANC INTEGER);
INSERT INTO SpreBrace VALUES (1, 1, 'Q355', 1, 0, 1);
CREATE TABLE SpreWallBeam (FloorNo INTEGER, MdlNo INTEGER, WallBeamConcreteGrade TEXT, WallBeamStlType INTEGER);
INSERT INTO SpreWallBeam VALUES (1, 1, 'C50', 2);
CREATE TABLE SpreWallColumn (FloorNo INTEGER, MdlNo INTEGER, Part INTEGER, WallColumnConcreteGrade TEXT, IsEDUAL INTEGER);
INSERT INTO SpreWallColumn VALUES (1, 1, 1, 'C50', 1), (1, 1, 2, 'C50', 0);
CREATE TABLE SpreTower (FloorNo INTEGER, SlabConcreteGrade INTEGER);
INSERT INTO SpreTower VALUES (1, 30), (2, 35);
