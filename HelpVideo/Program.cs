using System.Diagnostics;

namespace HelpVideo{
    class Program{
        static void Main(string[] args){
            Process.Start(new ProcessStartInfo(){
                FileName    = "https://space.bilibili.com/1000000001?spm_id_from=333.337.search-card.all.click",
                CreateNoWindow=true,
                WindowStyle = ProcessWindowStyle.Hidden,
                UseShellExecute = true
            });                
        }
    }
}
