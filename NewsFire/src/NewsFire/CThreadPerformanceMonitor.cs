/*
 * Samples an aggregate download speed once per second on a worker thread and keeps the last 150
 * readings in a sliding window. The window feeds a ZedGraph curve and a locked point list used for
 * JSON export. ThreadRun loops until StopThread is set and publishes the current speed, per-server
 * speeds and a short average to FormCyveTia's static fields. When FormCyveTia._bIsInfosActivated
 * is off, the window and both point lists are reset to zeros once.
 */
using System;
using System.Collections;
using System.Text;
using System.Threading;
using System.Drawing;
using ZedGraph;

using NewsFire.Data;

namespace NewsFire{
	public class CThreadPerformanceMonitor{
		#region attributes
		
		public const int C_iNbDownloadPoints = 150;
		/// <summary>
		/// The average is always divided by this count, even when fewer nonzero samples were
		/// summed.
		/// </summary>
		public const int C_iNbAvgDownloadPoints = 10;

		private ZedGraph.ZedGraphControl	_oZedGraphControl	;
		private CManageThreads				_oManageThreads		;

		private volatile bool _bStop = false;
		private ArrayQueue _arrSpeedDl = new ArrayQueue();

		/// <summary>
		/// Starts true so the first inactive pass resets the window. It is set on each active pass
		/// and cleared after a reset, so the reset runs once per deactivation.
		/// </summary>
		private bool _bGraphBuilded = true;
		private object _oSyncGraphData = new object();
		private PointPairList _oGraphPointPairList = new PointPairList();

		public bool StopThread{
			get {return _bStop;}
			// Any assignment, even false, sets the flag to true.
			set {_bStop = true;}
		}

		/// <summary>
		/// Builds text such as {data: [[0, 0], [1, 512]]} from the 150 Y values. It holds the same
		/// lock ThreadRun uses while rebuilding the list.
		/// </summary>
		public string GraphPointsToJSONData{
			get{

				StringBuilder sbResult = new StringBuilder();
				sbResult.Append("{data: [");
				
				lock (_oSyncGraphData){
					for (int i = 0; i < C_iNbDownloadPoints; i++){
						if (i > 0){
							sbResult.Append(", [");
						}
						else{
							sbResult.Append("[");
						}
						sbResult.Append(i);
						sbResult.Append(", ");
						sbResult.Append(_oGraphPointPairList[i].Y);
						sbResult.Append("]");

					}
				}

				sbResult.Append("]}");

				return sbResult.ToString();
			}
		}

		#endregion

		public CThreadPerformanceMonitor(CManageThreads oManageThreads, ZedGraph.ZedGraphControl oGraph){
			_oManageThreads = oManageThreads;
			_oZedGraphControl = oGraph;
		}

		public void ThreadRun(){
			try{
				long lSpeedDl = 0;
				long lSpeedDlAverage = 0;

				GraphPane myPane = _oZedGraphControl.GraphPane;
				myPane.Title.Text = "";
				myPane.XAxis.Title.Text = "";
				myPane.YAxis.Title.Text = "";
				PointPairList listChannel1 = new PointPairList();

				// Seeds 150 zero samples so that later index reads from 0 to 149 stay in range.
				for ( int i=0; i<C_iNbDownloadPoints; i++ ){
					listChannel1.Add( i, 0 );
					long lASpeedDlLoc = 0;
					_arrSpeedDl.Add(lASpeedDlLoc);
				}

				LineItem myCurve1 = myPane.AddCurve( "",listChannel1, Color.Blue, SymbolType.None );

				myPane.Chart.Fill = new ZedGraph.Fill( Color.White, Color.FromArgb( 255, 255, 210 ), -45F );
				myCurve1.Line.Fill = new ZedGraph.Fill( Color.White, Color.Blue, 45F );

				myPane.XAxis.IsVisible = false;
				myPane.YAxis.IsVisible = false;

				myPane.XAxis.Scale.Max = C_iNbDownloadPoints;

				while (!StopThread){

					Thread.Sleep(1000);

					if (FormCyveTia._bIsInfosActivated){

						_bGraphBuilded = true;

						ArrayList arrServerAvgSpeed = new ArrayList();
						lSpeedDl = _oManageThreads.GetAverageDownloadSpeed(ref arrServerAvgSpeed);

						FormCyveTia._lCurrentDownloadSpeed = lSpeedDl;

						lock(FormCyveTia._arrServersAvgSpeed){
							FormCyveTia._arrServersAvgSpeed.Clear();
							foreach(CServerSpeed oServerSpeed in arrServerAvgSpeed){
								FormCyveTia._arrServersAvgSpeed.Add(oServerSpeed);
							}
						}

						// Dropping the oldest sample and appending the newest keeps the window at
						// 150 samples.
						_arrSpeedDl.Dequeue();
						_arrSpeedDl.Add(lSpeedDl);

						listChannel1.Clear();
						bool bIsZero = true;
						lock(_oSyncGraphData){
				
							_oGraphPointPairList.Clear();
							for (int i=0; i<C_iNbDownloadPoints; i++ )
							{
								long lASpeed = (long) _arrSpeedDl[i];
								listChannel1.Add( (double)i, lASpeed );
								_oGraphPointPairList.Add( (double)i, lASpeed );

								if (bIsZero && listChannel1[i].Y != 0.0){
									bIsZero = false;
								}
							}
						}

						// Sums up to the 10 newest samples, walking backwards and stopping at the
						// first non-positive one, then divides by 10. Three trailing readings of
						// 100 give 300 / 10 = 30.
						lSpeedDlAverage = 0;
						if (lSpeedDl != 0){
							for ( int i=(C_iNbDownloadPoints - 1); i >= (C_iNbDownloadPoints - C_iNbAvgDownloadPoints); i-- ){	
								long lASpeed = (long) _arrSpeedDl[i];
								if (lASpeed > 0){
									lSpeedDlAverage += lASpeed;
								}
								else{
									break;
								}
							}
						}

						lSpeedDlAverage /= C_iNbAvgDownloadPoints;

						FormCyveTia._lAvgDownloadSpeed = lSpeedDlAverage;

						// Rescales the axes only when some sample in the window is nonzero.
						if (!bIsZero){
							_oZedGraphControl.AxisChange();
						}
					
					}
					else{
						if (_bGraphBuilded){

							_arrSpeedDl.Clear();
							listChannel1.Clear();
							lock(_oSyncGraphData){
							
								_oGraphPointPairList.Clear();
								for (int i=0; i<C_iNbDownloadPoints; i++ )
								{
									listChannel1.Add( i, 0 );
									_oGraphPointPairList.Add( (double)i, 0.0 );
									long lASpeedDlLoc = 0;
									_arrSpeedDl.Add(lASpeedDlLoc);
								}
							}

							_bGraphBuilded = false;
						}
					}
				}
			}
			catch(Exception){
			}

		}
	}
}
