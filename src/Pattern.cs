/*
 * Checks a 5x5 UIGrid whose children each carry a BingoComponent, reading selection from each
 * child's BingoNumber. Rows, columns, the two diagonals and then the four corners plus centre are
 * tested in that order, and testing stops at the first complete line. Every line tested before the
 * win adds its selected count to winProbabilities, which Bingo.getWinningProbability reads.
 */
using UnityEngine;

public class Pattern 
{
	public Pattern() {

	}

	public Bingo CheckForBingo (UIGrid grid)
	{
		int gridLength = 5;
		
		int increment = 1;
		
		bool hasBingo = false;
		int row = -1;
		int col = -1;
		
		bool isLeftDiagonal = false;
		bool isRightDiagonal = false;
		bool isCornerPattern = false;
		var bingo = new Bingo();
		
		//Check for Horizontal
		for(int loop =0; loop < gridLength; loop ++) {
			// Children are read row by row, so row r starts at r * 5; e.g. row 2 covers 10 to 14.
			int index = loop * gridLength; //Horizontol count
			int probability = countSelected(index, increment, grid);
			
			if(probability == gridLength) {
				hasBingo = true;
				row = loop;
				bingo.mIsBingo = true;
				// Breaking here skips adding the winning line's count.
				break;
			}
			bingo.winProbabilities.Add(probability);
		}

		/**=== VERTICAL LINES CHECK ===**/
		if(!hasBingo) {
			// Stepping by 5 walks a column, e.g. column 1 is 1, 6, 11, 16, 21.
			increment = 5;
			for(int loop = 0; loop < gridLength; loop ++) {
				int index = loop; //Column start
				int probability = countSelected(index, increment, grid);
				
				if(probability == gridLength) {
					hasBingo = true;
					col = loop;
					bingo.mIsBingo = true;
					break;
				}
				bingo.winProbabilities.Add(probability);
			}
		}
		/**=== VERTICAL LINES CHECK DONE ===**/

		/**=== LEFT DIAGONAL LINE CHECK ===**/
		if(!hasBingo) {
			int index = 0;
			// Cells 0, 6, 12, 18, 24: top left to bottom right.
			increment = 6;
			int probability = countSelected(index, increment, grid);
			
			if(probability == gridLength) {
				hasBingo = true;
				isLeftDiagonal = true;
				bingo.mIsBingo = true;
			}

			bingo.winProbabilities.Add(probability);
		}
		/**=== LEFT DIAGONAL LINE CHECK DONE ===**/

		/**=== RIGHT DIAGONAL LINE CHECK ===**/
		if(!hasBingo) {
			int index = 4;
			// Cells 4, 8, 12, 16, 20: top right to bottom left.
			increment = 4;
			int probability = countSelected(index, increment, grid);
			
			if(probability == gridLength) {
				hasBingo = true;
				isRightDiagonal = true;
				bingo.mIsBingo = true;
			}
			bingo.winProbabilities.Add(probability);

		}
		/**=== RIGHT DIAGONAL LINE CHECK DONE ===**/
		if(!hasBingo) { /**=== CORNER PATTERN START ===**/
			// The four corners plus the centre cell 12.
			int[] indexArray = {0, 4, 12, 20, 24};
			bool foundBingo = true;
			int selected = 0;
			int loop = 0;
			for(loop = 0; loop < indexArray.Length; loop++) {
				BingoComponent bingoComp = grid.GetChild(indexArray[loop]).GetComponent<BingoComponent>();
				if(bingoComp.mBingoNumber.mIsSelected){
					selected++;
				}
			}
			foundBingo = (selected == indexArray.Length);
			isCornerPattern = foundBingo;
			bingo.mIsBingo = foundBingo;

			// Every selected cell of the five counts. It is 5 only when all are selected.
			bingo.winProbabilities.Add(selected);
		}
		
		bingo.bingoCol = col;
		bingo.bingoRow = row;
		bingo.isLeftDiagonal = isLeftDiagonal;
		bingo.isRightDiagonal = isRightDiagonal;
		bingo.isCornerPattern = isCornerPattern;
		return bingo;
	}
	
	int countSelected(int index, int increment, UIGrid grid) {
		int totalSelected = 0;
		for(int count = 0; count < 5; count ++) {
			// Assumes the start index plus four steps of increment stays within the grid's 25
			// children.
			BingoComponent bingoComp = grid.GetChild(index).GetComponent<BingoComponent>();
			if(bingoComp.mBingoNumber.mIsSelected) {
				totalSelected ++;
			}
			index += increment;
		}
		return totalSelected;
	}
}
