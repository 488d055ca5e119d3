-- Seed rows that the code reads by key. No licence row: the company licence is the user's to enter.

INSERT INTO GEN_TIPODATO VALUES
    (1, 'Numerico'), (2, 'Caracter'), (3, 'Fecha'), (4, 'Booleano'), (5, 'Redondeo')
ON CONFLICT DO NOTHING;

-- Surcharge percentages (Colombian law) and the settlement parameters read by the settlement popup.
INSERT INTO GEN_GENERALES VALUES
    ('B010', '% Recargo nocturno', 1, '35', true),
    ('B011', '% Hora extra diurna', 1, '125', true),
    ('B012', '% Hora extra nocturna', 1, '175', true),
    ('B013', '% Recargo dominical/festivo diurno', 1, '75', true),
    ('B014', '% Recargo dominical/festivo nocturno', 1, '110', true),
    ('B015', '% Hora extra dominical/festiva diurna', 1, '200', true),
    ('B016', '% Hora extra dominical/festiva nocturna', 1, '250', true),
    ('B101', 'Paga horas extra sin turno programado (0 = no)', 4, '0', true),
    ('B102', 'Paga horas extra desde X minutos', 1, '15', true),
    ('B103', 'Decimales de redondeo', 5, '2', true)
ON CONFLICT DO NOTHING;

INSERT INTO GEN_TIPOIDENTIFICACION VALUES
    (1, 'CC', 'Cédula de ciudadanía'), (2, 'CE', 'Cédula de extranjería'),
    (3, 'TI', 'Tarjeta de identidad'), (4, 'PA', 'Pasaporte'), (5, 'NIT', 'NIT')
ON CONFLICT DO NOTHING;

-- EST_NID 0 is the state that a clock disables.
INSERT INTO NOM_ESTADOEMP VALUES (0, 'Inactivo'), (1, 'Activo') ON CONFLICT DO NOTHING;

-- The punch states of VOMarcacion.eEstado.
INSERT INTO NOM_ESTADOMARCACION VALUES
    (1, 'OK'), (2, 'INVALIDO'), (3, 'REPETIDO'), (4, 'FECHA_INVALIDA'), (5, 'Leida'), (6, 'ErrorLectura')
ON CONFLICT DO NOTHING;

-- Schedule "0" and shift "0": no schedule.
INSERT INTO NOM_HORARIO (HOR_CID, HOR_CNOMBRE, HOR_TENTRADA, HOR_TSALIDA, HOR_TMAR_ENT_INI, HOR_TMAR_ENT_FIN,
                         HOR_TMAR_SAL_INI, HOR_TMAR_SAL_FIN, HOR_THE_AFTER)
VALUES ('0', 'Libre', '00:00', '00:00', '00:00', '00:00', '00:00', '00:00', '00:00')
ON CONFLICT DO NOTHING;
INSERT INTO NOM_TURNO VALUES ('0', 'Sin turno', 0, 7, '1900-01-01') ON CONFLICT DO NOTHING;

-- The modules of VOModulo.Modulo.
INSERT INTO GEN_MODULO VALUES
    (1, 'Liquidación de turnos'), (2, 'Reportes'), (3, 'Dispositivos'), (4, 'Seguridad')
ON CONFLICT DO NOTHING;

INSERT INTO GEN_TIPOCONEXION VALUES (1, 'TCP/IP') ON CONFLICT DO NOTHING;
