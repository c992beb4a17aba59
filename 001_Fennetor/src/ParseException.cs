/*
 * Declares ParseException, which adds no members to Exception.
 */
using System;

public class ParseException : Exception
{
}
