/*
 * Passes a list of command IDs and an item to the shared command processor's tryCancelCommand and
 * records any failure in mError. Instances come only from the nested Builder, which collects the
 * camera, item, ID list and a sync flag through chained setters.
 */
using System.Collections.Generic;
using System;


namespace com.selnevel.eos
{
    public class EOSTryCancelCommand : EOSCameraCommand
    {
		private EOSItem mItem;
		private List<EOSCommand.EOS_CommandID> mCommandList;
		protected internal IThreadRunnable mTask;

        /// <summary>
        /// The setter ignores its value, so concurrency is fixed by the builder's sync flag at
        /// construction.
        /// </summary>
        public override bool IsConcurrent
        {
            set
            {
            }
        }

		private EOSTryCancelCommand(Builder builder) : base(builder.Camera)
		{
			mItem = builder.Item;
			mCommandList = builder.CommandList;
			// A synchronous request (execSync true) makes the command non-concurrent, and the
			// default false makes it concurrent.
			mIsConcurrent = !builder.ExceSync;
		}
        public override void executeCommand()
        {
			try
			{
				EOSCommandProcessor.getInstance().tryCancelCommand(mCommandList, mItem);
			}
			catch (EOSException ex)
			{
				mError = ex.Error;
			}
			catch (Exception ex)
			{
				mError = EOSError.UNKNOWNERROR;
			}
		}
        /// <summary>
        /// Overridden to do nothing, so calling execute on this command performs no cancel; the
        /// work is in executeCommand.
        /// </summary>
        public override void execute()
        {
        }

		/// <summary>
		/// Setters return the builder for chaining; values never set stay null or false and are
		/// passed on as such.
		/// </summary>
		public class Builder
		{
			private EOSCamera camera;
			private EOSItem item;
			private List<EOSCommand.EOS_CommandID> commandList;
			private bool execSync;
			public Builder(EOSCamera inCamera)
			{
				camera = inCamera;
			}

			public EOSCamera Camera
			{
				get
				{
					return camera;
				}
				set
				{
					camera = value;
				}
			}


			public virtual Builder setItem(EOSItem inItem)
			{
				this.item = inItem;
				return this;
			}
			public EOSItem Item
			{
				get
				{
					return item;
				}
			}


			public Builder setCommandList(List<EOSCommand.EOS_CommandID> inCommandList)
			{
				this.commandList = inCommandList;
				return this;
			}
			public List<EOSCommand.EOS_CommandID> CommandList
			{
				get
				{
					return commandList;
				}
			}

			public virtual Builder setExecSync(bool inExecSync)
			{
				this.execSync = inExecSync;
				return this;
			}
			public bool ExceSync
			{
				get
				{
					return execSync;
				}
			}

			public virtual EOSTryCancelCommand build()
			{
				return new EOSTryCancelCommand(this);
			}
		}
}
}
