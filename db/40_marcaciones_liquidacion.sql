-- Punch types (VOMarcacion.GetTipoMarcacion and VOMarcacion.eTipo)
CREATE FUNCTION fn_TipoMarcacion(MAR_NTIPO integer, MAR_NTIPO_NVO integer, MAR_NTIPO_AUD integer) RETURNS integer
LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE WHEN $3 > -1 THEN $3 WHEN $2 > -1 THEN $2 ELSE $1 END
$$;

CREATE FUNCTION fn_NombreTipo(Tipo integer) RETURNS text
LANGUAGE sql IMMUTABLE AS $$
    SELECT CASE $1 WHEN -1 THEN 'SinAsignar' WHEN 0 THEN 'Entrada' WHEN 1 THEN 'Salida'
                   WHEN 2 THEN 'SalidaAlimentacion' WHEN 3 THEN 'EntradaAlimentacion' END
$$;

-- DAMarcaciones
CREATE FUNCTION fn_Marcaciones()
RETURNS TABLE (MAR_NID integer, EMP_CID text, NOMBRES text, MAR_DFECHA timestamp, MAR_NTIPO integer, TipoStr text,
    MAR_NTIPO_NVO integer, TipoNvoStr text, MAR_NTIPO_AUD integer, TipoAudStr text, MAS_NID integer,
    MAS_CDESCRIPCION text, MAR_CMSG_VALIDACION text, MAR_BMANUAL boolean, TUR_CID_VALIDACION text,
    HOR_CID_VALIDACION text, MAR_DGRUPO timestamp, IdDispositivo integer, NombreDispositivo text)
LANGUAGE sql STABLE AS $$
    SELECT m.MAR_NID, m.EMP_CID, e.EMP_CNOMBRES, m.MAR_DFECHA, m.MAR_NTIPO, fn_NombreTipo(m.MAR_NTIPO),
           m.MAR_NTIPO_NVO, fn_NombreTipo(m.MAR_NTIPO_NVO), m.MAR_NTIPO_AUD, fn_NombreTipo(m.MAR_NTIPO_AUD),
           m.MAS_NID, s.MAS_CDESCRIPCION, m.MAR_CMSG_VALIDACION, m.MAR_BMANUAL, m.TUR_CID_VALIDACION,
           m.HOR_CID_VALIDACION, m.MAR_DGRUPO, m.IdDispositivo, m.NombreDispositivo
      FROM NOM_MARCACION m
      JOIN NOM_ESTADOMARCACION s ON s.MAS_NID = m.MAS_NID
      LEFT JOIN NOM_EMPLEADO e ON e.EMP_CID = m.EMP_CID
$$;

CREATE FUNCTION spCrear_Marcacion(EMP_CID text DEFAULT NULL, MAR_DFECHA timestamp DEFAULT NULL,
    MAR_NTIPO integer DEFAULT NULL, MAR_NTIPO_NVO integer DEFAULT NULL, MAR_NTIPO_AUD integer DEFAULT NULL,
    MAS_NID integer DEFAULT NULL, MAR_CMSG_VALIDACION text DEFAULT NULL, MAR_BMANUAL boolean DEFAULT false,
    TUR_CID_VALIDACION text DEFAULT NULL, HOR_CID_VALIDACION text DEFAULT NULL, IdDispositivo integer DEFAULT NULL,
    NombreDispositivo text DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO NOM_MARCACION (EMP_CID, MAR_DFECHA, MAR_NTIPO, MAR_NTIPO_NVO, MAR_NTIPO_AUD, MAS_NID,
                               MAR_CMSG_VALIDACION, MAR_BMANUAL, TUR_CID_VALIDACION, HOR_CID_VALIDACION,
                               IdDispositivo, NombreDispositivo)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12)
$$;

CREATE FUNCTION spActualizar_Marcacion(MAR_NID integer DEFAULT NULL, EMP_CID text DEFAULT NULL,
    MAR_DFECHA timestamp DEFAULT NULL, MAR_NTIPO integer DEFAULT NULL, MAR_NTIPO_NVO integer DEFAULT NULL,
    MAR_NTIPO_AUD integer DEFAULT NULL, MAS_NID integer DEFAULT NULL, MAR_CMSG_VALIDACION text DEFAULT NULL,
    MAR_BMANUAL boolean DEFAULT false, TUR_CID_VALIDACION text DEFAULT NULL, HOR_CID_VALIDACION text DEFAULT NULL,
    MAR_DGRUPO timestamp DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE NOM_MARCACION SET EMP_CID = $2, MAR_DFECHA = $3, MAR_NTIPO = $4, MAR_NTIPO_NVO = $5, MAR_NTIPO_AUD = $6,
           MAS_NID = $7, MAR_CMSG_VALIDACION = $8, MAR_BMANUAL = $9, TUR_CID_VALIDACION = $10,
           HOR_CID_VALIDACION = $11, MAR_DGRUPO = $12
     WHERE NOM_MARCACION.MAR_NID = $1
$$;

CREATE FUNCTION spEliminar_Marcacion(MAR_NID integer DEFAULT NULL) RETURNS void LANGUAGE sql AS $$
    DELETE FROM NOM_MARCACION WHERE NOM_MARCACION.MAR_NID = $1
$$;

CREATE FUNCTION spActualiza_Marcacion_Estado(MAR_NID integer DEFAULT NULL, MAS_NID integer DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE NOM_MARCACION SET MAS_NID = $2 WHERE NOM_MARCACION.MAR_NID = $1
$$;

CREATE FUNCTION spGet_Marcacion(MAR_NID integer DEFAULT NULL)
RETURNS TABLE (MAR_NID integer, EMP_CID text, NOMBRES text, MAR_DFECHA timestamp, MAR_NTIPO integer, TipoStr text,
    MAR_NTIPO_NVO integer, TipoNvoStr text, MAR_NTIPO_AUD integer, TipoAudStr text, MAS_NID integer,
    MAS_CDESCRIPCION text, MAR_CMSG_VALIDACION text, MAR_BMANUAL boolean, TUR_CID_VALIDACION text,
    HOR_CID_VALIDACION text, MAR_DGRUPO timestamp, IdDispositivo integer, NombreDispositivo text)
LANGUAGE sql AS $$
    SELECT m.* FROM fn_Marcaciones() m WHERE m.MAR_NID = $1
$$;

CREATE FUNCTION spGet_AllMarcaciones()
RETURNS TABLE (MAR_NID integer, EMP_CID text, NOMBRES text, MAR_DFECHA timestamp, MAR_NTIPO integer, TipoStr text,
    MAR_NTIPO_NVO integer, TipoNvoStr text, MAR_NTIPO_AUD integer, TipoAudStr text, MAS_NID integer,
    MAS_CDESCRIPCION text, MAR_CMSG_VALIDACION text, MAR_BMANUAL boolean, TUR_CID_VALIDACION text,
    HOR_CID_VALIDACION text, MAR_DGRUPO timestamp, IdDispositivo integer, NombreDispositivo text)
LANGUAGE sql AS $$
    SELECT m.* FROM fn_Marcaciones() m ORDER BY m.MAR_NID
$$;

CREATE FUNCTION spGet_Marcaciones(EMP_CID text DEFAULT NULL, SUC_CID text DEFAULT NULL, CEN_CID text DEFAULT NULL,
    CLA_CID text DEFAULT NULL, LIT_DFECHA_INI timestamp DEFAULT NULL, LIT_DFECHA_FIN timestamp DEFAULT NULL,
    TOP_CUANTOS integer DEFAULT NULL)
RETURNS TABLE (MAR_NID integer, EMP_CID text, NOMBRES text, MAR_DFECHA timestamp, MAR_NTIPO integer, TipoStr text,
    MAR_NTIPO_NVO integer, TipoNvoStr text, MAR_NTIPO_AUD integer, TipoAudStr text, MAS_NID integer,
    MAS_CDESCRIPCION text, MAR_CMSG_VALIDACION text, MAR_BMANUAL boolean, TUR_CID_VALIDACION text,
    HOR_CID_VALIDACION text, MAR_DGRUPO timestamp, IdDispositivo integer, NombreDispositivo text)
LANGUAGE sql AS $$
    SELECT m.* FROM fn_Marcaciones() m
      LEFT JOIN NOM_EMPLEADO e ON e.EMP_CID = m.EMP_CID
     WHERE fn_Todos($1, m.EMP_CID) AND fn_Todos($2, e.SUC_CID) AND fn_Todos($3, e.CEN_CID) AND fn_Todos($4, e.CLA_CID)
       AND m.MAR_DFECHA BETWEEN $5 AND $6
     ORDER BY m.EMP_CID, m.MAR_DFECHA, m.MAR_NID
     LIMIT NULLIF($7, 0)
$$;

CREATE FUNCTION spGet_Marcaciones_ToValidarImport(LIT_DFECHA_INI timestamp DEFAULT NULL,
    LIT_DFECHA_FIN timestamp DEFAULT NULL)
RETURNS TABLE (EMP_CID text, MAR_DFECHA timestamp) LANGUAGE sql AS $$
    SELECT m.EMP_CID, m.MAR_DFECHA FROM NOM_MARCACION m
     WHERE m.MAR_DFECHA::date BETWEEN $1::date AND $2::date
     ORDER BY m.EMP_CID, m.MAR_DFECHA
$$;

-- DALiqTurnos
CREATE FUNCTION fn_LiqTurnos()
RETURNS TABLE (EMP_CID text, NOMBRES text, LIT_DFECHA date, TUR_CID text, TUR_CNOMBRE text, CAR_CNOMBRE text,
    HOR_CID text, HOR_TENTRADA time, HOR_TSALIDA time, LIT_DENTRADA timestamp, LIT_DSALIDA_TA timestamp,
    LIT_DENTRADA_TA timestamp, LIT_DSALIDA timestamp, LIT_NHORAS_TOTAL numeric, LIT_NHORAS_TOTAL_TA numeric,
    LIT_NRETARDOS integer, LIT_NSAL_TEMP integer, LIT_NBASE_LIQ numeric, LIT_RN_CANT numeric, LIT_RN_VLR numeric,
    LIT_HE_D_CANT numeric, LIT_HE_D_VLR numeric, LIT_HE_N_CANT numeric, LIT_HE_N_VLR numeric,
    LIT_DF_D_CANT numeric, LIT_DF_D_VLR numeric, LIT_DF_N_CANT numeric, LIT_DF_N_VLR numeric,
    LIT_HE_F_D_CANT numeric, LIT_HE_F_D_VLR numeric, LIT_HE_F_N_CANT numeric, LIT_HE_F_N_VLR numeric,
    LIT_NHORAS_HAB numeric, LIT_NVLRHORAS_HAB numeric, SUC_CID text, CEN_CID text, CLA_CID text, CAR_CID text)
LANGUAGE sql STABLE AS $$
    SELECT l.EMP_CID, e.EMP_CNOMBRES, l.LIT_DFECHA, l.TUR_CID, t.TUR_CNOMBRE, c.CAR_CNOMBRE, l.HOR_CID,
           h.HOR_TENTRADA, h.HOR_TSALIDA, l.LIT_DENTRADA, l.LIT_DSALIDA_TA, l.LIT_DENTRADA_TA, l.LIT_DSALIDA,
           l.LIT_NHORAS_TOTAL, l.LIT_NHORAS_TOTAL_TA, l.LIT_NRETARDOS, l.LIT_NSAL_TEMP, l.LIT_NBASE_LIQ,
           l.LIT_RN_CANT, l.LIT_RN_VLR, l.LIT_HE_D_CANT, l.LIT_HE_D_VLR, l.LIT_HE_N_CANT, l.LIT_HE_N_VLR,
           l.LIT_DF_D_CANT, l.LIT_DF_D_VLR, l.LIT_DF_N_CANT, l.LIT_DF_N_VLR, l.LIT_HE_F_D_CANT, l.LIT_HE_F_D_VLR,
           l.LIT_HE_F_N_CANT, l.LIT_HE_F_N_VLR, l.LIT_NHORAS_HAB, l.LIT_NVLRHORAS_HAB,
           e.SUC_CID, e.CEN_CID, e.CLA_CID, e.CAR_CID
      FROM NOM_LIQTURNOS l
      LEFT JOIN NOM_EMPLEADO e ON e.EMP_CID = l.EMP_CID
      LEFT JOIN NOM_TURNO t ON t.TUR_CID = l.TUR_CID
      LEFT JOIN NOM_CARGO c ON c.CAR_CID = e.CAR_CID
      LEFT JOIN NOM_HORARIO h ON h.HOR_CID = l.HOR_CID
$$;

CREATE FUNCTION spCrear_LiqTurnos(EMP_CID text DEFAULT NULL, LIT_DFECHA date DEFAULT NULL, TUR_CID text DEFAULT NULL,
    HOR_CID text DEFAULT NULL, LIT_DENTRADA timestamp DEFAULT NULL, LIT_DSALIDA_TA timestamp DEFAULT NULL,
    LIT_DENTRADA_TA timestamp DEFAULT NULL, LIT_DSALIDA timestamp DEFAULT NULL, LIT_NHORAS_TOTAL numeric DEFAULT NULL,
    LIT_NHORAS_TOTAL_TA numeric DEFAULT NULL, LIT_NRETARDOS integer DEFAULT NULL, LIT_NSAL_TEMP integer DEFAULT NULL,
    LIT_NBASE_LIQ numeric DEFAULT NULL, LIT_RN_CANT numeric DEFAULT NULL, LIT_HE_D_CANT numeric DEFAULT NULL,
    LIT_HE_N_CANT numeric DEFAULT NULL, LIT_DF_D_CANT numeric DEFAULT NULL, LIT_DF_N_CANT numeric DEFAULT NULL,
    LIT_HE_F_D_CANT numeric DEFAULT NULL, LIT_HE_F_N_CANT numeric DEFAULT NULL, LIT_RN_VLR numeric DEFAULT NULL,
    LIT_HE_D_VLR numeric DEFAULT NULL, LIT_HE_N_VLR numeric DEFAULT NULL, LIT_DF_D_VLR numeric DEFAULT NULL,
    LIT_DF_N_VLR numeric DEFAULT NULL, LIT_HE_F_D_VLR numeric DEFAULT NULL, LIT_HE_F_N_VLR numeric DEFAULT NULL,
    LIT_NHORAS_HAB numeric DEFAULT NULL, LIT_NVLRHORAS_HAB numeric DEFAULT NULL, IdDispositivo integer DEFAULT NULL,
    NombreDispositivo text DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    INSERT INTO NOM_LIQTURNOS (EMP_CID, LIT_DFECHA, TUR_CID, HOR_CID, LIT_DENTRADA, LIT_DSALIDA_TA, LIT_DENTRADA_TA,
                               LIT_DSALIDA, LIT_NHORAS_TOTAL, LIT_NHORAS_TOTAL_TA, LIT_NRETARDOS, LIT_NSAL_TEMP,
                               LIT_NBASE_LIQ, LIT_RN_CANT, LIT_HE_D_CANT, LIT_HE_N_CANT, LIT_DF_D_CANT,
                               LIT_DF_N_CANT, LIT_HE_F_D_CANT, LIT_HE_F_N_CANT, LIT_RN_VLR, LIT_HE_D_VLR,
                               LIT_HE_N_VLR, LIT_DF_D_VLR, LIT_DF_N_VLR, LIT_HE_F_D_VLR, LIT_HE_F_N_VLR,
                               LIT_NHORAS_HAB, LIT_NVLRHORAS_HAB, IdDispositivo, NombreDispositivo)
    VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9, $10, $11, $12, $13, $14, $15, $16, $17, $18, $19, $20, $21, $22, $23,
            $24, $25, $26, $27, $28, $29, $30, $31)
$$;

CREATE FUNCTION spActualizar_LiqTurnos(EMP_CID text DEFAULT NULL, LIT_DFECHA date DEFAULT NULL,
    TUR_CID text DEFAULT NULL, HOR_CID text DEFAULT NULL, LIT_DENTRADA timestamp DEFAULT NULL,
    LIT_DSALIDA_TA timestamp DEFAULT NULL, LIT_DENTRADA_TA timestamp DEFAULT NULL, LIT_DSALIDA timestamp DEFAULT NULL,
    LIT_NHORAS_TOTAL numeric DEFAULT NULL, LIT_NHORAS_TOTAL_TA numeric DEFAULT NULL,
    LIT_NRETARDOS integer DEFAULT NULL, LIT_NSAL_TEMP integer DEFAULT NULL, LIT_NBASE_LIQ numeric DEFAULT NULL,
    LIT_RN_CANT numeric DEFAULT NULL, LIT_HE_D_CANT numeric DEFAULT NULL, LIT_HE_N_CANT numeric DEFAULT NULL,
    LIT_DF_D_CANT numeric DEFAULT NULL, LIT_DF_N_CANT numeric DEFAULT NULL, LIT_HE_F_D_CANT numeric DEFAULT NULL,
    LIT_HE_F_N_CANT numeric DEFAULT NULL, LIT_RN_VLR numeric DEFAULT NULL, LIT_HE_D_VLR numeric DEFAULT NULL,
    LIT_HE_N_VLR numeric DEFAULT NULL, LIT_DF_D_VLR numeric DEFAULT NULL, LIT_DF_N_VLR numeric DEFAULT NULL,
    LIT_HE_F_D_VLR numeric DEFAULT NULL, LIT_HE_F_N_VLR numeric DEFAULT NULL, LIT_NHORAS_HAB numeric DEFAULT NULL,
    LIT_NVLRHORAS_HAB numeric DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE NOM_LIQTURNOS SET HOR_CID = $4, LIT_DENTRADA = $5, LIT_DSALIDA_TA = $6, LIT_DENTRADA_TA = $7,
           LIT_DSALIDA = $8, LIT_NHORAS_TOTAL = $9, LIT_NHORAS_TOTAL_TA = $10, LIT_NRETARDOS = $11,
           LIT_NSAL_TEMP = $12, LIT_NBASE_LIQ = $13, LIT_RN_CANT = $14, LIT_HE_D_CANT = $15, LIT_HE_N_CANT = $16,
           LIT_DF_D_CANT = $17, LIT_DF_N_CANT = $18, LIT_HE_F_D_CANT = $19, LIT_HE_F_N_CANT = $20,
           LIT_RN_VLR = $21, LIT_HE_D_VLR = $22, LIT_HE_N_VLR = $23, LIT_DF_D_VLR = $24, LIT_DF_N_VLR = $25,
           LIT_HE_F_D_VLR = $26, LIT_HE_F_N_VLR = $27, LIT_NHORAS_HAB = $28, LIT_NVLRHORAS_HAB = $29
     WHERE NOM_LIQTURNOS.EMP_CID = $1 AND NOM_LIQTURNOS.LIT_DFECHA = $2 AND NOM_LIQTURNOS.TUR_CID = $3
$$;

CREATE FUNCTION spEliminar_LiqTurnos(EMP_CID text DEFAULT NULL) RETURNS void LANGUAGE sql AS $$
    DELETE FROM NOM_LIQTURNOS WHERE NOM_LIQTURNOS.EMP_CID = $1
$$;

CREATE FUNCTION spGet_LiqTurnos(EMP_CID text DEFAULT NULL)
RETURNS TABLE (EMP_CID text, NOMBRES text, LIT_DFECHA date, TUR_CID text, TUR_CNOMBRE text, CAR_CNOMBRE text,
    HOR_CID text, HOR_TENTRADA time, HOR_TSALIDA time, LIT_DENTRADA timestamp, LIT_DSALIDA_TA timestamp,
    LIT_DENTRADA_TA timestamp, LIT_DSALIDA timestamp, LIT_NHORAS_TOTAL numeric, LIT_NHORAS_TOTAL_TA numeric,
    LIT_NRETARDOS integer, LIT_NSAL_TEMP integer, LIT_NBASE_LIQ numeric, LIT_RN_CANT numeric, LIT_RN_VLR numeric,
    LIT_HE_D_CANT numeric, LIT_HE_D_VLR numeric, LIT_HE_N_CANT numeric, LIT_HE_N_VLR numeric,
    LIT_DF_D_CANT numeric, LIT_DF_D_VLR numeric, LIT_DF_N_CANT numeric, LIT_DF_N_VLR numeric,
    LIT_HE_F_D_CANT numeric, LIT_HE_F_D_VLR numeric, LIT_HE_F_N_CANT numeric, LIT_HE_F_N_VLR numeric,
    LIT_NHORAS_HAB numeric, LIT_NVLRHORAS_HAB numeric, SUC_CID text, CEN_CID text, CLA_CID text, CAR_CID text)
LANGUAGE sql AS $$
    SELECT l.* FROM fn_LiqTurnos() l WHERE l.EMP_CID = $1 ORDER BY l.LIT_DFECHA, l.TUR_CID
$$;

CREATE FUNCTION spGet_AllLiqTurnos()
RETURNS TABLE (EMP_CID text, NOMBRES text, LIT_DFECHA date, TUR_CID text, TUR_CNOMBRE text, CAR_CNOMBRE text,
    HOR_CID text, HOR_TENTRADA time, HOR_TSALIDA time, LIT_DENTRADA timestamp, LIT_DSALIDA_TA timestamp,
    LIT_DENTRADA_TA timestamp, LIT_DSALIDA timestamp, LIT_NHORAS_TOTAL numeric, LIT_NHORAS_TOTAL_TA numeric,
    LIT_NRETARDOS integer, LIT_NSAL_TEMP integer, LIT_NBASE_LIQ numeric, LIT_RN_CANT numeric, LIT_RN_VLR numeric,
    LIT_HE_D_CANT numeric, LIT_HE_D_VLR numeric, LIT_HE_N_CANT numeric, LIT_HE_N_VLR numeric,
    LIT_DF_D_CANT numeric, LIT_DF_D_VLR numeric, LIT_DF_N_CANT numeric, LIT_DF_N_VLR numeric,
    LIT_HE_F_D_CANT numeric, LIT_HE_F_D_VLR numeric, LIT_HE_F_N_CANT numeric, LIT_HE_F_N_VLR numeric,
    LIT_NHORAS_HAB numeric, LIT_NVLRHORAS_HAB numeric, SUC_CID text, CEN_CID text, CLA_CID text, CAR_CID text)
LANGUAGE sql AS $$
    SELECT l.* FROM fn_LiqTurnos() l ORDER BY l.EMP_CID, l.LIT_DFECHA, l.TUR_CID
$$;

CREATE FUNCTION spGet_Liq_Turnos(EMP_CID text DEFAULT NULL, SUC_CID text DEFAULT NULL, CEN_CID text DEFAULT NULL,
    CLA_CID text DEFAULT NULL, LIT_DFECHA_INI timestamp DEFAULT NULL, LIT_DFECHA_FIN timestamp DEFAULT NULL,
    TOP_CUANTOS integer DEFAULT NULL)
RETURNS TABLE (EMP_CID text, NOMBRES text, LIT_DFECHA date, TUR_CID text, TUR_CNOMBRE text, CAR_CNOMBRE text,
    HOR_CID text, HOR_TENTRADA time, HOR_TSALIDA time, LIT_DENTRADA timestamp, LIT_DSALIDA_TA timestamp,
    LIT_DENTRADA_TA timestamp, LIT_DSALIDA timestamp, LIT_NHORAS_TOTAL numeric, LIT_NHORAS_TOTAL_TA numeric,
    LIT_NRETARDOS integer, LIT_NSAL_TEMP integer, LIT_NBASE_LIQ numeric, LIT_RN_CANT numeric, LIT_RN_VLR numeric,
    LIT_HE_D_CANT numeric, LIT_HE_D_VLR numeric, LIT_HE_N_CANT numeric, LIT_HE_N_VLR numeric,
    LIT_DF_D_CANT numeric, LIT_DF_D_VLR numeric, LIT_DF_N_CANT numeric, LIT_DF_N_VLR numeric,
    LIT_HE_F_D_CANT numeric, LIT_HE_F_D_VLR numeric, LIT_HE_F_N_CANT numeric, LIT_HE_F_N_VLR numeric,
    LIT_NHORAS_HAB numeric, LIT_NVLRHORAS_HAB numeric, SUC_CID text, CEN_CID text, CLA_CID text, CAR_CID text)
LANGUAGE sql AS $$
    SELECT l.* FROM fn_LiqTurnos() l
     WHERE fn_Todos($1, l.EMP_CID) AND fn_Todos($2, l.SUC_CID) AND fn_Todos($3, l.CEN_CID) AND fn_Todos($4, l.CLA_CID)
       AND l.LIT_DFECHA BETWEEN $5::date AND $6::date
     ORDER BY l.LIT_DFECHA, l.EMP_CID, l.TUR_CID
     LIMIT NULLIF($7, 0)
$$;

CREATE FUNCTION spGet_Liq_Turnos_RepExcel(EMP_CID text DEFAULT NULL, SUC_CID text DEFAULT NULL,
    CEN_CID text DEFAULT NULL, CLA_CID text DEFAULT NULL, CAR_CID text DEFAULT NULL,
    LIT_DFECHA_INI timestamp DEFAULT NULL, LIT_DFECHA_FIN timestamp DEFAULT NULL)
RETURNS TABLE (EMP_CID text, NOMBRES text, LIT_DFECHA date, TUR_CID text, TUR_CNOMBRE text, CAR_CNOMBRE text,
    HOR_CID text, HOR_TENTRADA time, HOR_TSALIDA time, LIT_DENTRADA timestamp, LIT_DSALIDA_TA timestamp,
    LIT_DENTRADA_TA timestamp, LIT_DSALIDA timestamp, LIT_NHORAS_TOTAL numeric, LIT_NHORAS_TOTAL_TA numeric,
    LIT_NRETARDOS integer, LIT_NSAL_TEMP integer, LIT_NBASE_LIQ numeric, LIT_RN_CANT numeric, LIT_RN_VLR numeric,
    LIT_HE_D_CANT numeric, LIT_HE_D_VLR numeric, LIT_HE_N_CANT numeric, LIT_HE_N_VLR numeric,
    LIT_DF_D_CANT numeric, LIT_DF_D_VLR numeric, LIT_DF_N_CANT numeric, LIT_DF_N_VLR numeric,
    LIT_HE_F_D_CANT numeric, LIT_HE_F_D_VLR numeric, LIT_HE_F_N_CANT numeric, LIT_HE_F_N_VLR numeric,
    LIT_NHORAS_HAB numeric, LIT_NVLRHORAS_HAB numeric, SUC_CID text, CEN_CID text, CLA_CID text, CAR_CID text)
LANGUAGE sql AS $$
    SELECT l.* FROM fn_LiqTurnos() l
     WHERE fn_Todos($1, l.EMP_CID) AND fn_Todos($2, l.SUC_CID) AND fn_Todos($3, l.CEN_CID) AND fn_Todos($4, l.CLA_CID)
       AND fn_Todos($5, l.CAR_CID) AND l.LIT_DFECHA BETWEEN $6::date AND $7::date
     ORDER BY l.LIT_DFECHA, l.EMP_CID, l.TUR_CID
$$;

CREATE FUNCTION spEliminar_LiqTurnos_Fechas(EMP_CID text DEFAULT NULL, SUC_CID text DEFAULT NULL,
    CEN_CID text DEFAULT NULL, CLA_CID text DEFAULT NULL, LIT_DFECHA_INI timestamp DEFAULT NULL,
    LIT_DFECHA_FIN timestamp DEFAULT NULL)
RETURNS SETOF NOM_LIQTURNOS LANGUAGE sql AS $$
    DELETE FROM NOM_LIQTURNOS d
     WHERE (d.EMP_CID, d.LIT_DFECHA, d.TUR_CID) IN
           (SELECT l.EMP_CID, l.LIT_DFECHA, l.TUR_CID FROM fn_LiqTurnos() l
             WHERE fn_Todos($1, l.EMP_CID) AND fn_Todos($2, l.SUC_CID) AND fn_Todos($3, l.CEN_CID)
               AND fn_Todos($4, l.CLA_CID) AND l.LIT_DFECHA BETWEEN $5::date AND $6::date);
    SELECT * FROM NOM_LIQTURNOS WHERE false
$$;

CREATE FUNCTION spAct_LiqTurnosFromMar(EMP_CID text DEFAULT NULL, SUC_CID text DEFAULT NULL,
    CEN_CID text DEFAULT NULL, CLA_CID text DEFAULT NULL, FECHA_INI timestamp DEFAULT NULL,
    FECHA_FIN timestamp DEFAULT NULL)
RETURNS void LANGUAGE sql AS $$
    UPDATE NOM_LIQTURNOS u
       SET (LIT_DENTRADA, LIT_DSALIDA, LIT_DSALIDA_TA, LIT_DENTRADA_TA) =
           (SELECT min(p.MAR_DFECHA) FILTER (WHERE p.TIPO = 0), max(p.MAR_DFECHA) FILTER (WHERE p.TIPO = 1),
                   min(p.MAR_DFECHA) FILTER (WHERE p.TIPO = 2), max(p.MAR_DFECHA) FILTER (WHERE p.TIPO = 3)
              FROM (SELECT m.MAR_DFECHA, fn_TipoMarcacion(m.MAR_NTIPO, m.MAR_NTIPO_NVO, m.MAR_NTIPO_AUD) AS TIPO
                      FROM NOM_MARCACION m
                     WHERE m.EMP_CID = u.EMP_CID AND m.MAR_DGRUPO::date = u.LIT_DFECHA AND m.MAS_NID = 1) p)
     WHERE (u.EMP_CID, u.LIT_DFECHA, u.TUR_CID) IN
           (SELECT l.EMP_CID, l.LIT_DFECHA, l.TUR_CID FROM fn_LiqTurnos() l
             WHERE fn_Todos($1, l.EMP_CID) AND fn_Todos($2, l.SUC_CID) AND fn_Todos($3, l.CEN_CID)
               AND fn_Todos($4, l.CLA_CID) AND l.LIT_DFECHA BETWEEN $5::date AND $6::date)
$$;

CREATE FUNCTION sp_Rep_Liq_Turnos(EMP_CID text DEFAULT NULL, SUC_CID text DEFAULT NULL, CEN_CID text DEFAULT NULL,
    CLA_CID text DEFAULT NULL, CAR_CID text DEFAULT NULL, LIT_DFECHA_INI timestamp DEFAULT NULL,
    LIT_DFECHA_FIN timestamp DEFAULT NULL)
RETURNS TABLE (EMP_CID text, NOMBRES text, CAR_CNOMBRE text, LIT_DFECHA date, TUR_CID text, TUR_CNOMBRE text,
    HOR_CID text, HOR_TENTRADA time, HOR_TSALIDA time, LIT_DENTRADA timestamp, LIT_DSALIDA timestamp,
    LIT_NHORAS_TOTAL numeric, LIT_NRETARDOS integer, LIT_NSAL_TEMP integer, LIT_RN_CANT numeric,
    LIT_HE_D_CANT numeric, LIT_HE_N_CANT numeric, LIT_DF_D_CANT numeric, LIT_DF_N_CANT numeric,
    LIT_HE_F_D_CANT numeric, LIT_HE_F_N_CANT numeric)
LANGUAGE sql AS $$
    SELECT l.EMP_CID, l.NOMBRES, l.CAR_CNOMBRE, l.LIT_DFECHA, l.TUR_CID, l.TUR_CNOMBRE, l.HOR_CID, l.HOR_TENTRADA,
           l.HOR_TSALIDA, l.LIT_DENTRADA, l.LIT_DSALIDA, l.LIT_NHORAS_TOTAL, l.LIT_NRETARDOS, l.LIT_NSAL_TEMP,
           l.LIT_RN_CANT, l.LIT_HE_D_CANT, l.LIT_HE_N_CANT, l.LIT_DF_D_CANT, l.LIT_DF_N_CANT, l.LIT_HE_F_D_CANT,
           l.LIT_HE_F_N_CANT
      FROM fn_LiqTurnos() l
     WHERE fn_Todos($1, l.EMP_CID) AND fn_Todos($2, l.SUC_CID) AND fn_Todos($3, l.CEN_CID) AND fn_Todos($4, l.CLA_CID)
       AND fn_Todos($5, l.CAR_CID) AND l.LIT_DFECHA BETWEEN $6::date AND $7::date
     ORDER BY l.EMP_CID, l.LIT_DFECHA, l.TUR_CID
$$;

CREATE FUNCTION sp_Rep_Liq_TiempoVlr(EMP_CID text DEFAULT NULL, SUC_CID text DEFAULT NULL,
    CEN_CID text DEFAULT NULL, CLA_CID text DEFAULT NULL, CAR_CID text DEFAULT NULL,
    LIT_DFECHA_INI timestamp DEFAULT NULL, LIT_DFECHA_FIN timestamp DEFAULT NULL)
RETURNS TABLE (EMP_CID text, NOMBRES text, CAR_CNOMBRE text, LIT_DFECHA date, TUR_CID text, TUR_CNOMBRE text,
    HOR_CID text, HOR_TENTRADA time, HOR_TSALIDA time, LIT_DENTRADA timestamp, LIT_DSALIDA timestamp,
    LIT_NHORAS_TOTAL numeric, LIT_NRETARDOS integer, LIT_NSAL_TEMP integer, LIT_NHORAS_HAB numeric,
    LIT_NVLRHORAS_HAB numeric, LIT_RN_CANT numeric, LIT_RN_VLR numeric, LIT_HE_D_CANT numeric,
    LIT_HE_D_VLR numeric, LIT_HE_N_CANT numeric, LIT_HE_N_VLR numeric, LIT_DF_D_CANT numeric, LIT_DF_D_VLR numeric,
    LIT_DF_N_CANT numeric, LIT_DF_N_VLR numeric, LIT_HE_F_D_CANT numeric, LIT_HE_F_D_VLR numeric,
    LIT_HE_F_N_CANT numeric, LIT_HE_F_N_VLR numeric)
LANGUAGE sql AS $$
    SELECT l.EMP_CID, l.NOMBRES, l.CAR_CNOMBRE, l.LIT_DFECHA, l.TUR_CID, l.TUR_CNOMBRE, l.HOR_CID, l.HOR_TENTRADA,
           l.HOR_TSALIDA, l.LIT_DENTRADA, l.LIT_DSALIDA, l.LIT_NHORAS_TOTAL, l.LIT_NRETARDOS, l.LIT_NSAL_TEMP,
           l.LIT_NHORAS_HAB, l.LIT_NVLRHORAS_HAB, l.LIT_RN_CANT, l.LIT_RN_VLR, l.LIT_HE_D_CANT, l.LIT_HE_D_VLR,
           l.LIT_HE_N_CANT, l.LIT_HE_N_VLR, l.LIT_DF_D_CANT, l.LIT_DF_D_VLR, l.LIT_DF_N_CANT, l.LIT_DF_N_VLR,
           l.LIT_HE_F_D_CANT, l.LIT_HE_F_D_VLR, l.LIT_HE_F_N_CANT, l.LIT_HE_F_N_VLR
      FROM fn_LiqTurnos() l
     WHERE fn_Todos($1, l.EMP_CID) AND fn_Todos($2, l.SUC_CID) AND fn_Todos($3, l.CEN_CID) AND fn_Todos($4, l.CLA_CID)
       AND fn_Todos($5, l.CAR_CID) AND l.LIT_DFECHA BETWEEN $6::date AND $7::date
     ORDER BY l.EMP_CID, l.LIT_DFECHA, l.TUR_CID
$$;

CREATE FUNCTION sp_Rep_HorasTurno(EMP_CID text DEFAULT NULL, SUC_CID text DEFAULT NULL, CEN_CID text DEFAULT NULL,
    CLA_CID text DEFAULT NULL, LIT_DFECHA_INI timestamp DEFAULT NULL, LIT_DFECHA_FIN timestamp DEFAULT NULL)
RETURNS TABLE (EMP_CID text, NOMBRES text, LIT_DFECHA date, TUR_CID text, TUR_CNOMBRE text, HOR_CID text,
    HOR_TENTRADA time, HOR_TSALIDA time, LIT_NHORAS_TOTAL numeric, LIT_NHORAS_HAB numeric)
LANGUAGE sql AS $$
    SELECT l.EMP_CID, l.NOMBRES, l.LIT_DFECHA, l.TUR_CID, l.TUR_CNOMBRE, l.HOR_CID, l.HOR_TENTRADA, l.HOR_TSALIDA,
           l.LIT_NHORAS_TOTAL, l.LIT_NHORAS_HAB
      FROM fn_LiqTurnos() l
     WHERE fn_Todos($1, l.EMP_CID) AND fn_Todos($2, l.SUC_CID) AND fn_Todos($3, l.CEN_CID) AND fn_Todos($4, l.CLA_CID)
       AND l.LIT_DFECHA BETWEEN $5::date AND $6::date
     ORDER BY l.EMP_CID, l.LIT_DFECHA, l.TUR_CID
$$;

CREATE FUNCTION sp_Rep_Liq_TiempoHabil(EMP_CID text DEFAULT NULL, SUC_CID text DEFAULT NULL,
    CEN_CID text DEFAULT NULL, CLA_CID text DEFAULT NULL, LIT_DFECHA_INI timestamp DEFAULT NULL,
    LIT_DFECHA_FIN timestamp DEFAULT NULL)
RETURNS TABLE (EMP_CID text, NOMBRES text, CAR_CNOMBRE text, LIT_DFECHA date, TUR_CID text, HOR_CID text,
    LIT_NHORAS_HAB numeric, LIT_NBASE_LIQ numeric, LIT_NVLRHORAS_HAB numeric)
LANGUAGE sql AS $$
    SELECT l.EMP_CID, l.NOMBRES, l.CAR_CNOMBRE, l.LIT_DFECHA, l.TUR_CID, l.HOR_CID, l.LIT_NHORAS_HAB, l.LIT_NBASE_LIQ,
           l.LIT_NVLRHORAS_HAB
      FROM fn_LiqTurnos() l
     WHERE fn_Todos($1, l.EMP_CID) AND fn_Todos($2, l.SUC_CID) AND fn_Todos($3, l.CEN_CID) AND fn_Todos($4, l.CLA_CID)
       AND l.LIT_DFECHA BETWEEN $5::date AND $6::date
     ORDER BY l.EMP_CID, l.LIT_DFECHA, l.TUR_CID
$$;

CREATE FUNCTION sp_Rep_Inasistencia(EMP_CID text DEFAULT NULL, SUC_CID text DEFAULT NULL,
    CEN_CID text DEFAULT NULL, CLA_CID text DEFAULT NULL, LIT_DFECHA_INI timestamp DEFAULT NULL,
    LIT_DFECHA_FIN timestamp DEFAULT NULL)
RETURNS TABLE (LIT_DFECHA date, TID_CCODIGO text, EMP_CNUM_DOC text, NOMBRE text, CAR_CNOMBRE text,
    SUC_CNOMBRE text, HOR_TENTRADA time, HOR_TSALIDA time)
LANGUAGE sql AS $$
    SELECT l.LIT_DFECHA, t.TID_CCODIGO, e.EMP_CNUM_DOC, l.NOMBRES, l.CAR_CNOMBRE, s.SUC_CNOMBRE, l.HOR_TENTRADA,
           l.HOR_TSALIDA
      FROM fn_LiqTurnos() l
      LEFT JOIN NOM_EMPLEADO e ON e.EMP_CID = l.EMP_CID
      LEFT JOIN GEN_TIPOIDENTIFICACION t ON t.TID_NID = e.TID_NID
      LEFT JOIN NOM_SUCURSAL s ON s.SUC_CID = e.SUC_CID
     WHERE fn_Todos($1, l.EMP_CID) AND fn_Todos($2, l.SUC_CID) AND fn_Todos($3, l.CEN_CID) AND fn_Todos($4, l.CLA_CID)
       AND l.LIT_DFECHA BETWEEN $5::date AND $6::date
       AND l.HOR_CID <> '0' AND l.LIT_DENTRADA IS NULL AND l.LIT_DSALIDA IS NULL
     ORDER BY l.EMP_CID, l.LIT_DFECHA, l.TUR_CID
$$;

-- DASiigo
CREATE FUNCTION spGet_RepPlanoSiigo(EMP_CID text DEFAULT NULL, SUC_CID text DEFAULT NULL, CEN_CID text DEFAULT NULL,
    CLA_CID text DEFAULT NULL, CAR_CID text DEFAULT NULL, LIT_DFECHA_INI timestamp DEFAULT NULL,
    LIT_DFECHA_FIN timestamp DEFAULT NULL)
RETURNS TABLE (EMP_CID text, IDENTIFICACION text, CCOSTO text, SUBCCOSTO text, LIT_RN_CANT numeric,
    LIT_HE_D_CANT numeric, LIT_HE_N_CANT numeric, LIT_DF_D_CANT numeric, LIT_DF_N_CANT numeric,
    LIT_HE_F_D_CANT numeric, LIT_HE_F_N_CANT numeric)
LANGUAGE sql AS $$
    SELECT l.EMP_CID, e.EMP_CNUM_DOC, coalesce(left(e.CEN_CID, 4), ''), coalesce(substr(e.CEN_CID, 5, 3), ''),
           coalesce(sum(l.LIT_RN_CANT), 0), coalesce(sum(l.LIT_HE_D_CANT), 0), coalesce(sum(l.LIT_HE_N_CANT), 0),
           coalesce(sum(l.LIT_DF_D_CANT), 0), coalesce(sum(l.LIT_DF_N_CANT), 0), coalesce(sum(l.LIT_HE_F_D_CANT), 0),
           coalesce(sum(l.LIT_HE_F_N_CANT), 0)
      FROM NOM_LIQTURNOS l
      LEFT JOIN NOM_EMPLEADO e ON e.EMP_CID = l.EMP_CID
     WHERE fn_Todos($1, l.EMP_CID) AND fn_Todos($2, e.SUC_CID) AND fn_Todos($3, e.CEN_CID) AND fn_Todos($4, e.CLA_CID)
       AND fn_Todos($5, e.CAR_CID) AND l.LIT_DFECHA BETWEEN $6::date AND $7::date
     GROUP BY l.EMP_CID, e.EMP_CNUM_DOC, e.CEN_CID
     ORDER BY l.EMP_CID
$$;
