-- Slab drawing data (sqlite3 施工图/model_RcSlab.ydb < model_RcSlab.sql), by Mdl_Slab ID.
CREATE TABLE RcSlab_BOTTOMCALTYPE (id, strInfoX, strInfoY, strInfo_TopX, strInfo_TopY);
INSERT INTO RcSlab_BOTTOMCALTYPE VALUES (601, 'C8@200', 'C8@180', 'C10@200', '');
