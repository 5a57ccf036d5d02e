/*
 * Holds one reusable story list cell's data: its list index, story index and info, and a last-cell
 * flag.
 */
using System;
using HDTextLanguage;
using UnityEngine;

public class StoryCellData : IReuseCellData
{
	public int m_Index;
	public int Index
	{
		get { return m_Index; }
		set { m_Index = value; }
	}
	public int m_nStoryIndex;
	public DefineStruct.StoryInfo m_StoryInfo;
	public bool LastCellFlag;
}
