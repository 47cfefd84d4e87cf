-- Beam drawing data (sqlite3 施工图/model_RcBeam.ydb < model_RcBeam.sql).
CREATE TABLE RcBeam_SPAN (FloorNo, Name, CntBeamID, SpanNo, BeamSegIDs, BottomBar, LeftBar, RightBar, TopBar, HoopBar, WaistBar, TieBar, Section, HDiff);
INSERT INTO RcBeam_SPAN VALUES (1, 'KL1', 7, 1, '201,', '3C25', '2C25', '2C25', '2C20', 'C8@100/200(2)', 'G2C12', '', '250X500', ''),
    (2, 'KL2', 8, 1, '201,', '3C22', '', '', '2C18', 'C8@200(2)', '', '', '250X500', '');
