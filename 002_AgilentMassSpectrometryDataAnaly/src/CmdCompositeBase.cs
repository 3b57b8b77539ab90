using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.CommandModel.Model;
using Agilent.MassSpectrometry.CommandModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// </summary>
	public abstract class CmdCompositeBase<T>
		: AppCommandBase where T : AppCommandBase
	{
		private List<T> commands;
		private CommandType type;
		private bool reversible;
		
		/// <summary>
		/// </summary>
		/// <param name="context"></param>
		/// <param name="commandType"></param>
		protected CmdCompositeBase( AppCommandContext context, CommandType commandType ) : base( context )
		{
			commands = new List<T>();
			type = commandType;
			reversible = true;
		}
		
		/// <summary>
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The composite owns its child commands and disposes them. Dispose may run more than
			// once, which is why commands is checked for null.
			if (disposing && commands != null)
			{
				foreach (T cmd in commands)
				{
					cmd.Dispose();
				}
				commands.Clear();
				commands = null;
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// </summary>
		/// <param name="cmd"></param>
		protected void Add( T cmd )
		{
			commands.Add( cmd );
		}
		
		/// <summary>
		/// Commands
		/// </summary>
		protected IList<T> Commands{ get{ return commands; } }
		
		/// <summary>
		/// Type of command
		/// </summary>
		public override CommandType Type{ get{ return type; } }
		
		/// <summary>
		/// Is this command reversible?
		/// </summary>
		public override bool Reversible{ get{ return reversible; } }
	
		/// <summary>
		/// Do this command: the children in their order; returns the last child's result.
		/// </summary>
		/// <returns></returns>
		public override object Do()
		{
			object res = null;
			for( int i = 0 ; i < commands.Count ; ++i )
			{
				res = commands[i].Do();
			}
			return res;
		}

		/// <summary>
		/// Undo this command
		/// </summary>
		/// <returns></returns>
		public override object Undo()
		{
			object res = null;
			// Children are undone in reverse order so each undo sees the state its own Do left.
			// The returned value is the first child's result.
			for( int i = commands.Count-1 ; i >= 0 ; --i )
			{
				T cmd = commands[i];
				res = cmd.Undo();
			}
			return res;
		}
		
		/// <summary>
		/// Redo this command
		/// </summary>
		/// <returns></returns>
		public override object Redo()
		{
			object res = null;
			// Redo replays the children in their original order and returns the last child's
			// result.
			for( int i = 0 ; i < commands.Count ; ++i )
			{
				T cmd = commands[i];
				res = cmd.Redo();
			}
			return res;
		}
	}
}
