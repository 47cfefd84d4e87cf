-- Column drawing data (sqlite3 施工图/model_RcColumn.ydb < model_RcColumn.sql).
CREATE TABLE RcCol_SPAN (FloorNo, Name, CntColID, ColSegIDs, IsBKZ, Section, MainBarCorner, MainBarB, MainBarH, HoopBarNum, HoopBar);
INSERT INTO RcCol_SPAN VALUES (1, 'KZ1', 1, '301,', 0, '300X600', '4C22', '2C20', '3C20', '4X4', 'C8@100/200'),
    (2, 'KZ1', 1, '301,', 0, '300X600', '4C20', '2C18', '2C18', '4X4', 'C8@100/200'),
    (1, 'BKZ1', 2, '302,', 1, '300X600', '4C25', '2C22', '2C22', '4X4', 'C10@100');
