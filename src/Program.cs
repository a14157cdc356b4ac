/*
 * Starts the Windows Forms message loop on a new Nag instance.
 */
using System;

namespace BallGame
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            System.Windows.Forms.Application.Run(new Nag());
        }
    }
}
