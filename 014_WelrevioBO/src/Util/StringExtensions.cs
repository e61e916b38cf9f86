/*
 * Word-wraps text by inserting a marker before chosen spaces: one pass collects break positions,
 * then the insertions are made from the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welrevio.BO.Util
{
    public static class StringExtensions
    {
        /// <summary>
        /// Inserts string in between words if char number exceeds nbCharacters
        /// </summary>
        public static string WordWrapInsertion(this string text, int nbCharacters, string textToInsert)
        {
            string newText = text;
            List<int> wordIndexToKeep = new List<int>();

            int nbLoops = -1;
            int moveCaretIndex = 0;
            int startIndex = -1;
            int searchNbCharacters = -1;

            // Each pass searches the nbCharacters characters ending at max(last break,
            // nbCharacters x pass) + nbCharacters for the last space. With "aaa bbb ccc ddd" and
            // 5, it finds spaces 3 and 7, then stops once the window end reaches 15; text no
            // longer than nbCharacters + 1 returns unchanged.
            while (true)
            {
                nbLoops++;

                if (Math.Max(moveCaretIndex, nbCharacters * nbLoops) + nbCharacters > newText.Length)
                {
                    searchNbCharacters = newText.Length - startIndex;
                    startIndex = newText.Length - 1;
                }
                else
                {
                    searchNbCharacters = nbCharacters;
                    startIndex = Math.Max(moveCaretIndex, nbCharacters * nbLoops) + nbCharacters;
                }

                if (startIndex >= newText.Length - 1)
                {
                    break;
                }

                moveCaretIndex = newText.LastIndexOf(' ', startIndex, searchNbCharacters);

                if (moveCaretIndex != -1)
                {
                    wordIndexToKeep.Add(moveCaretIndex);
                }
            }

            // Going backwards keeps earlier indices valid; each space remains after its inserted
            // text, e.g. "aaa\n bbb\n ccc ddd".
            for (int i = wordIndexToKeep.Count; i > 0; i--)
            {
                newText = newText.Insert(wordIndexToKeep[i - 1], textToInsert);
            }

            return newText;
        }
    }
}
