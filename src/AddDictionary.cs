/*
 * Takes one CSV row, split on commas, for MADUtils.CSVLoad.
 */
public delegate void AddDictionary(string[] str);
