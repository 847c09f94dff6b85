/*
 * Entry point that turns on visual styles and runs the main benchmark form until it closes.
 */
using System.Windows.Forms;

namespace Benchmark
{
    public delegate void ProjectStatusUpdateDelegate(BenchmarkProject proj);

    static class Program
    {
        [System.STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new BenchmarkMainForm());
        }
    }
}
