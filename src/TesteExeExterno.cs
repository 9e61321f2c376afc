/*
 * Launches Notepad when the component starts and polls the process about once a second until it
 * exits. On each pass it refreshes peak memory readings and prints whether the process is
 * responding. Start does not return until the process ends. The finally block closes the process
 * handle even if starting or polling throws.
 */
using UnityEngine;
using System.Diagnostics;

public class TesteExeExterno : MonoBehaviour
{
void Start()
{
                long peakPagedMem = 0;
                long peakWorkingSet = 0;
                long peakVirtualMem = 0;
 Process thisProc = null;
try
{
                thisProc = Process.Start("NotePad.exe");

                                // WaitForExit(1000) blocks for up to one second and returns true
                                // once the process has ended, which stops the loop. A false result
                                // triggers another poll.
                                do
                                {
                                                // The process can end between the wait and this
                                                // check, and Refresh is needed so that the memory
                                                // figures and Responding reflect current values
                                                // instead of cached ones.
                                                if (!thisProc.HasExited)
                                                {
                                                                // Refresh the current process property values.
                                                                thisProc.Refresh();
                                                                peakPagedMem = thisProc.PeakPagedMemorySize64;
                                                                peakVirtualMem = thisProc.PeakVirtualMemorySize64;
                                                                peakWorkingSet = thisProc.PeakWorkingSet64;
                                                                if (thisProc.Responding){
                                                                                MonoBehaviour.print("Status = Running");
                                                                }else{
                                                                                MonoBehaviour.print("Status = Not Responding");
                                                                }
                                                }
                                } while (!thisProc.WaitForExit(1000));
                }
                finally
                {
                                // thisProc is still null if starting the process failed, and the
                                // check avoids a second exception during cleanup.
                                if (thisProc != null)
                                {
                                                thisProc.Close();
                                }
               }
}
}
