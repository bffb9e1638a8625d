using System.Text;
