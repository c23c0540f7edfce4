/*
 * Declares an empty serializable class that holds no fields.
 */
using System;

[Serializable]
public class DateTimeCustom
{
}
