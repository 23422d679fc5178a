using System;

namespace SQLite
{
	[Flags]
	public enum CreateFlags
	{
		None               = 0,
		ImplicitPK         = 1, // create a primary key for field named Id
		ImplicitIndex      = 2, // create an index for fields ending in Id
		AllImplicit        = 3, // do both above
		
		AutoIncPK          = 4  // force PK field to be auto inc
	}

	public enum NotifyTableChangedAction
	{
		Insert,
		Update,
		Delete
	}
}
