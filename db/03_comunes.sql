-- Helpers shared by the functions of the stored procedures.

-- The search of the lookup screens (the *_Filtro procedures): Campo 'Codigo' filters on the code,
-- any other value on the description; Filtro is a part of the text, any case; no Filtro lists all.
CREATE FUNCTION fn_Filtro(Campo text, Codigo text, Descripcion text, Filtro text) RETURNS boolean
LANGUAGE sql IMMUTABLE AS $$
    SELECT coalesce(CASE WHEN lower($1) = 'codigo' THEN $2 ELSE $3 END, '') ILIKE '%' || coalesce($4, '') || '%'
$$;

-- The "0 means all" rule of the filter codes.
CREATE FUNCTION fn_Todos(Filtro text, Valor text) RETURNS boolean
LANGUAGE sql IMMUTABLE AS $$
    SELECT $1 IS NULL OR $1 = '0' OR $1 = $2
$$;
