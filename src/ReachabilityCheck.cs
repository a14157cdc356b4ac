using System.Collections.Generic;
using System.Drawing;

namespace BallGame
{
    /// <summary>
    /// Finds a shortest path of orthogonal steps over free cells (board value 0) of the 8 by 10
    /// board.
    /// </summary>
    class ReachabilityCheck {
        //wichtigste Information: isReachable -> ist gesuchtes Ziel erreichbar?
        public bool isReachable = false;

        //falls erreichbar: Liste mit Koordinaten, die Abzulaufen ist.
        public List<Point> path;

        public int[,] tempBoard;

        //start, end: Koordinaten des Start- und Zielfeldes
        public ReachabilityCheck(int[,] board, Point start, Point end) {

            //Temporäres Spielfeld zur Berechnung anlegen
            tempBoard = new int[8, 10];
            //Alle Felder erstmal auf "unendlich" setzten, nur das Startfeld auf 0
            for (int x = 0; x < 8; x++) {
                for (int y = 0; y < 10; y++) {
                    // 100 stands for unreached; no path on 80 cells can be that long.
                    tempBoard[x, y] = 100;
                }
            }
            // Start keeps 0 although its cell is occupied; every other occupied cell stays 100.
            tempBoard[start.X, start.Y] = 0;

            //es wurde etwas verändert?
            bool hasChanged = true;
            // Repeats full sweeps until nothing shrinks; afterwards each reached cell holds its
            // step count from start.
            while (hasChanged) {
                hasChanged = false;
                //gehe alle Felder durch 
                for (int x = 0; x < 8; x++) {
                    for (int y = 0; y < 10; y++) {
                        //wenn das Feld frei ist:
                        if (board[x, y] == 0) {
                            //Feld bekommt den kleinsten Wert der Nachbarn plus eins, wenn es
                            //nicht vorher schon einen kleineren Wert hatte.
                            if (x > 0 && (tempBoard[x - 1, y] + 1) < tempBoard[x, y]) {
                                // Example: a free cell beside start becomes 1, the free cell
                                // beyond it 2.
                                tempBoard[x, y] = tempBoard[x - 1,  y] + 1;
                                hasChanged = true;
                            }
                            if (x + 1 < 8 && (tempBoard[x + 1, y] + 1) < tempBoard[x, y]) {
                                tempBoard[x, y] = tempBoard[x + 1,  y] + 1;
                                hasChanged = true;
                            }
                            if (y > 0 && (tempBoard[x, y - 1] + 1) < tempBoard[x, y]) {
                                tempBoard[x, y] = tempBoard[x, y - 1] + 1;
                                hasChanged = true;
                            }
                            if (y + 1 < 10 && (tempBoard[x, y + 1] + 1) < tempBoard[x, y]) {
                                tempBoard[x, y] = tempBoard[x, y + 1] + 1;
                                hasChanged = true;
                            }
                        }
                    }
                }
            }

            //falls das Ziel erreichbar ist, rechne den Weg aus.
            if (tempBoard[end.X, end.Y] < 100) {
                // If end equals start, the path stays empty.
                isReachable = true;
                path = new List<Point>();

                int curPosX = end.X;
                int curPosY = end.Y;

                // Walks back from end, always to a neighbour one lower, so the path lists end
                // first and leaves out start.
                while (curPosX != start.X || curPosY != start.Y) {
                    path.Add(new Point(curPosX, curPosY));

                    //Die linke, rechte, obere und untere Seite sammeln
                    int dl = 100; //left
                    if (curPosX > 0) dl = tempBoard[curPosX - 1, curPosY];
                    int dr = 100;
                    if (curPosX + 1 < 8) dr = tempBoard[curPosX + 1, curPosY];
                    int du = 100; //up
                    if (curPosY > 0) du = tempBoard[curPosX, curPosY - 1];
                    int dd = 100;
                    if (curPosY + 1 < 10)
                        dd = tempBoard[curPosX, curPosY + 1];

                    // Ties go left, right, up, then down.
                    int min = minOfFour(dl, dr, du, dd);
                    if (dl == min) curPosX--;
                    else if (dr == min) curPosX++;
                    else if (du == min) curPosY--;
                    else curPosY++;
                }
            }
        }

        /// <summary>
        /// Returns the smallest; the last line is never reached because one of the four tests
        /// always holds.
        /// </summary>
        private int minOfFour(int a, int b, int c, int d) {
            if (a <= b && a <= c && a <= d) return a;
            if (b <= a && b <= c && b <= d) return b;
            if (c <= a && c <= b && c <= d) return c;
            if (d <= a && d <= b && d <= c) return d;
            return a;
        }

    }
}
