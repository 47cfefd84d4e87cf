-- Wall drawing data (sqlite3 施工图/model_RcWall.ydb < model_RcWall.sql): the wall at x = 6000 in
-- two bodies beside its opening, the wall beam over the opening, edge members at its ends; rebar
-- grades %%130..%%133 (HPB300 .. HRB500) as the structural program writes them.
CREATE TABLE RcWall_BODY (FloorNo, Name, B, LevelB, VertexX, VertexY, HoriBar, VertBar, TieBarSpec, NumRow);
INSERT INTO RcWall_BODY VALUES (1, 'Q1', 200, 0, '6000,6000,', '0,2000,', 'C10@200', 'C12@200', 'A6@600', 2),
    (1, 'Q2', 200, 0, '6000,6000,', '3000,6000,', 'C8@200', 'C10@200', 'A6@600', 2);
CREATE TABLE RcWall_BEAM (FloorNo, Name, B, LevelB, LevelT, VertexX, VertexY, BottomBar, TopBar, HoopBar, DiagBar, Section);
INSERT INTO RcWall_BEAM VALUES (1, 'LL1', 200, 2100, 3000, '6000,6000,', '2000,3000,', '2C20', '2C20', 'C8@100(2)', '', '200X900');
CREATE TABLE RcWall_EDGEM (FloorNo, Name, LevelB, LevelT, VertexX, VertexY, MainBar, HoopBar);
INSERT INTO RcWall_EDGEM VALUES (1, 'GBZ1', 0, 3000, '5900,6100,6100,5900,', '5700,5700,6100,6100,', '6%%13216', '%%1308@100'),
    (2, 'GBZ1', 3000, 6000, '5900,6100,6100,5900,', '5700,5700,6100,6100,', '6%%13214', '%%1308@150'),
    (1, 'GBZ2', 0, 3000, '5800,6200,6200,5800,', '-200,-200,200,200,', '8%%13320', '%%1328@100');
