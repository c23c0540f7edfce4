/*
 * Serializable pair of a URL string and a boolean flag, which Unity can store inside other
 * objects.
 */
using System;

[Serializable]
public class UrlItem
{
	public string URL;

	public bool contains;
}
