/// <summary>
/// Holds the text of a PL/pgSQL function that runs EXPLAIN on the given query and returns the first
/// rows= estimate found in the plan. It returns null if no plan line has an estimate. The text
/// starts at the function name.
/// </summary>
internal static class PostgresCountEstimateScript
{
	public const string CountEstimateSql = "\r\n      count_estimate(query text) RETURNS integer AS $$\r\n      DECLARE\r\n        rec   record;\r\n        rows  integer;\r\n      BEGIN\r\n        FOR rec IN EXECUTE 'EXPLAIN ' || query LOOP\r\n          rows := substring(rec.\"QUERY PLAN\" FROM ' rows=([[:digit:]]+)');\r\n          EXIT WHEN rows IS NOT NULL;\r\n        END LOOP;\r\n        RETURN rows;\r\n      END;\r\n      $$ LANGUAGE plpgsql VOLATILE STRICT;";
}
