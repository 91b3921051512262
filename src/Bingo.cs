/*
 * Generates bingo numbers and holds the result of one win check. CreateBingoGrid builds cards of
 * five distinct numbers per letter column. getBingoDrawNumbers yields all 75 numbers in shuffled
 * draw order. Both rely on getNumbers for distinct picks within a letter's range.
 * Pattern.CheckForBingo fills the instance fields, and getWinningProbability turns the best line
 * count into a percentage.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bingo
{
	public bool isLeftDiagonal = false;
	public bool isRightDiagonal = false;
	public bool isCornerPattern = false;
	public bool mIsBingo = false;
	/// <summary>
	/// Row or column of the winning line, or -1 when the win was not of that kind.
	/// </summary>
	public int bingoRow = -1;
	public int bingoCol = -1;
	/// <summary>
	/// Selected-cell count of each line that was checked, one entry per line, each from 0 to 5.
	/// </summary>
	public List<int> winProbabilities = new List<int>();
	public Bingo ()
	{
	}

	public static List<BingoGrid> CreateBingoGrid(int numOfSets)
	{
		List<string> bingoLetters = new List<string>();
		bingoLetters.Add("b");
		bingoLetters.Add("i");
		bingoLetters.Add("n");
		bingoLetters.Add("g");
		bingoLetters.Add("o");
		
		List<BingoGrid> bingoGridList = new List<BingoGrid>();
		for (int gridIndex = 0; gridIndex < numOfSets; gridIndex++)
		{
			BingoGrid grid = new BingoGrid();

			//Vertical: add random 5 numbers for each letters 
			for (int columnIndex = 0; columnIndex < 5; columnIndex++)
			{
				// Column c covers 15c+1 to 15c+15, e.g. column 2 ("n") gives 31 to 45; each grid
				// ends with 25 numbers appended letter by letter, and numOfSets of 0 or less
				// returns an empty list.
				int minRange = (columnIndex * 15) + 1;
				int maxRange = minRange + 14;
				List<BingoNumber> tempNumbers = getNumbers(minRange, maxRange, 5, bingoLetters[columnIndex]);
				
				//Horizontal set of numbers
				grid.setNumbers(tempNumbers);
			}
			bingoGridList.Add(grid);
		}
		return bingoGridList;
	}

	public static List<BingoNumber> getBingoDrawNumbers() {
		List<string> bingoLetters = new List<string>();
		bingoLetters.Add("b");
		bingoLetters.Add("i");
		bingoLetters.Add("n");
		bingoLetters.Add("g");
		bingoLetters.Add("o");
		
		List<BingoNumber> outputNumbers = new List<BingoNumber>();
		for (int columnIndex = 0; columnIndex < 5; columnIndex++)
		{
			int minRange = (columnIndex * 15) + 1;
			int maxRange = minRange + 14;
			outputNumbers.AddRange(Bingo.getNumbers(minRange, maxRange, 15, bingoLetters[columnIndex]) );
		}
		// Every number from 1 to 75 appears exactly once. The list is gathered by letter, so it is
		// shuffled whole to mix the letters.
		for (int index = outputNumbers.Count - 1; index > 0; index--)
		{
			int swapIndex = UnityEngine.Random.Range(0, index + 1);
			BingoNumber swapNumber = outputNumbers[index];
			outputNumbers[index] = outputNumbers[swapIndex];
			outputNumbers[swapIndex] = swapNumber;
		}
		return outputNumbers;
	}
	
	public static List<BingoNumber> getNumbers(int min, int max, int count, string letter)
	{
		List<BingoNumber> outputNumbers = new List<BingoNumber>();
		for (int index = 0; index < count; index++)
		{
			// The int overload of Random.Range excludes its upper bound, hence max + 1. A repeated
			// number is redrawn by stepping the index back, so count must not exceed max - min + 1
			// or the loop cannot end.
			int randomNumber = UnityEngine.Random.Range(min, max + 1);
			BingoNumber tempNumber = outputNumbers.Find(delegate(BingoNumber obj) { return obj.mNumber == randomNumber; });
			if (tempNumber == null)
			{
				BingoNumber bingoNum = new BingoNumber(randomNumber, letter, 0);
				outputNumbers.Add(bingoNum);
			}
			else
			{
				index--; //Decrement the index
			}
		}
		return outputNumbers;
	}

	public bool isBingo() {
		return mIsBingo;
	}

	public int getWinningProbability() {
		float percentage = 0;

		if(winProbabilities.Count > 0) {
			// Sorts the list in place so the last entry is the best line.
			winProbabilities.Sort();
			int maxNumber = winProbabilities[winProbabilities.Count-1];
			float maxCount = 5;
			// e.g. a best line of 3 selected cells gives 3 / 5 * 100 = 60; with no counts the
			// result stays 0, and the cast drops any fraction.
			percentage = (maxNumber/ maxCount) * 100;
		}
		return (int) percentage;
	}
}
