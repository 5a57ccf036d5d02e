/*
 * Requires implementers to expose an integer Index that can be both read and written.
 */
using System;

public interface CellData
{
	int Index { get; set; }
}
