namespace MRUManagement
{
	// Generic simple interface for windows forms that can handle .cfg files.
	
	public interface IMRUClient
	{
		// Warns the form wich can handle datacal's configuration file that it has 
		// to open the fileName.
		
		void OpenMRUFile(string fileName);
	}
}
