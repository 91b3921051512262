/*
 * Holds one card's numbers in a flat list; each setNumbers call appends after earlier ones.
 */
using UnityEngine;
using System.Collections.Generic;

public class BingoGrid
{
	public List<BingoNumber> mNumbers = new List<BingoNumber>();

	public BingoGrid ()
	{
	}

	public void setNumbers(List<BingoNumber> numbers)
	{
		mNumbers.AddRange(numbers);
	}
}
