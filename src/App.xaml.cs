using System.Windows;

namespace MelteDor
{
	public partial class App : Application
	{
	}
}
